/*
 * Opens the default template for the configured default language. It looks the language up by
 * name, then loads TemplatesPath\Default.<extension> into the editor container. If no loaded
 * language has that name, an error box is shown and nothing opens.
 */
using System;
using System.IO;
using System.Windows.Forms;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
    public class NewDefaultCommand : CommandBase
    {
        public NewDefaultCommand() : base("File.NewDefault") {
        }

        public override String Text {
            get { return "&Default"; }
        }

        public override void Execute() {
            Languages.ILanguage language = ServiceManager.LanguageManager.GetLanguageByName(ServiceManager.Settings.DefaultLanguageName);

            if (language == null) {
                string msg = String.Format("The default template can't be loaded because the language '{0}' isn't loaded. Please change the default lanuguage in the Options dialog or add the assembly containing the language to the Languages folder.", ServiceManager.Settings.DefaultLanguageName);
                MessageBox.Show(msg, "Load template", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else {
                // With a language extension of "cs" this builds <TemplatesPath>\Default.cs. The
                // code does not check here that the file exists.
                String templateFile = Path.Combine(ServiceManager.Settings.TemplatesPath, "Default." + language.FileExtension);

                ServiceManager.EditorContainer.LoadFile(new FileInfo(templateFile), true);
            }
        }

        public override System.Drawing.Image SmallImage {
            get { return Images.NewFile; }
        }
    }
}
