/*
 * Menu command that compiles all open snippets as one windowed program and runs it. It passes no
 * output file name, and its last CompileAndRun flag is true where the build commands pass false.
 */
using ActiproSoftware.SyntaxEditor;
using System.Windows.Forms;
using qualenex.SnippetCompiler.Controls;
using qualenex.SnippetCompiler.Forms;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
    [AutoRegisterCommandAttribute]
    public class StartAllAsWinFormCommand : TextEditorCommand
    {
        public StartAllAsWinFormCommand() : base("Debug.StartAllAsWinForm") {
        }

        public override string Text {
            get { return "Start All as W&inForm"; }
        }

        public override void Execute() {
            MainForm mainForm = (MainForm)ServiceManager.Application;
            mainForm.CompileAndRun(true, null, CompileType.WinFormsExe, true);
        }
    }
}
