/*
 * Auto-registered Debug.StartAll command that compiles and runs through the main window, passing a
 * new CompileType and fixed flags to CompileAndRun.
 */
using System.Drawing;

using qualenex.SnippetCompiler.Forms;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
    [AutoRegisterCommand]
    public class StartAllCommand : TextEditorCommand
    {
        public StartAllCommand() : base("Debug.StartAll")
        {
        }

        // Overrides
        public override string Text
        {
            get
            {
                return "Start &All";
            }
        }

        public override void Execute()
        {
            // The application service must be the MainForm, otherwise this cast throws an
            // InvalidCastException.
            MainForm mainWindow = (MainForm)ServiceManager.Application;
            CompileType compileType = CompileType.ConsoleExe;
            
            mainWindow.CompileAndRun(true, null, compileType, true);
        }

        public override Image SmallImage
        {
            get
            {
                return Images.StartAll;
            }
        }
    }
}
