/*
 * Menu command that opens the replace dialog. It first copies the active editor's selected text
 * into the shared find/replace service, so the dialog starts with that text.
 */
using qualenex.SnippetCompiler.Forms;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
    [AutoRegisterCommandAttribute]
    public class ReplaceCommand : TextEditorCommand
    {
        public ReplaceCommand() : base("Edit.Replace"){}

        public override string Text {
            get { return "&Replace..."; }
        }

        public override void Execute() {
            // Set the associated find text to the current selection before showing the dialog
            if (ServiceManager.Editor.SelectedText.Length > 0)
                ServiceManager.FindReplace.FindText = ServiceManager.Editor.SelectedText;
            ServiceManager.FindReplace.ShowReplace();
        }
    }
}
