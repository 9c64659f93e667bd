/*
 * Builds an Open dialog filter with one entry per registered language plus All Files, preselects
 * the default language's entry, starts in the saved snippets folder and loads each chosen file
 * into an editor.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;

using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.Languages;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class OpenFileCommand : CommandBase
	{
		public OpenFileCommand()
			: base("File.Open")
		{
		}

		public override void Execute()
		{
			StringBuilder filter = new StringBuilder();
			ILanguageManager languageManager = (ILanguageManager)ServiceContainer.GetService(typeof(ILanguageManager));
			int filterIndex = 0;
			Settings settings = (Settings)ServiceContainer.GetService(typeof(Settings));

			for (int i = 0; i < languageManager.Languages.Count; i++)
			{
				ILanguage language = languageManager.Languages[i];

				filter.AppendFormat("{0} Files (*.{1})|*.{1}|", language.Name, language.FileExtension);

				// FilterIndex is 1-based, hence i + 1: with languages C# and VB and VB as the
				// default, the filter reads C# Files (*.cs)|*.cs|VB Files (*.vb)|*.vb|All Files
				// (*.*)|*.* and index 2 is preselected.
				if (language.Name == settings.DefaultLanguageName)
				{
					// Set the next filter to be the default language
					filterIndex = i + 1;
				}

			}

			filter.Append("All Files (*.*)|*.*");

			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = filter.ToString();
				dialog.FilterIndex = filterIndex;
				dialog.InitialDirectory = settings.SavedSnippetsPath;

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					// Multiselect is left at false, so FileNames holds the single chosen file.
					foreach (string filename in dialog.FileNames)
					{
						EditorContainer.LoadFile(new FileInfo(filename), false);
					}
				}
			}
		}

		public override string Text
		{
			get
			{
				return "&Open...";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "Open.png";
			}
		}
	}
}
