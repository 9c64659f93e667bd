/*
 * An auto-registered Debug.StartAsWinForm menu command that casts the application service to
 * MainForm and asks it to compile and run as a Windows Forms application.
 */
using System.Windows.Forms;
using qualenex.SnippetCompiler.Forms;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class StartAsWinFormCommand : TextEditorCommand
	{
		public StartAsWinFormCommand() : base("Debug.StartAsWinForm")
		{
		}

		public override string Text
		{
			get
			{
				return "Start as &WinForm";
			}
		}

		public override void Execute()
		{
			MainForm form = (MainForm)ServiceManager.Application;
			form.CompileAndRun( false, null, CompileType.WinFormsExe, true );
		}
	}
}
