/*
 * Command registered as "Debug.Start" that asks the main window to compile the current code as a
 * debug build and run it.
 */
using System.Drawing;
using qualenex.SnippetCompiler.Forms;

namespace qualenex.SnippetCompiler.Commands
{
	/// <summary>
	/// Starts the application as a debug only build
	/// </summary>
	[AutoRegisterCommand()]
	public class StartCommand : TextEditorCommand
	{
		public StartCommand() : base("Debug.Start")
		{
		}

		#region ICommand Members

		public override string Text
		{
			get
			{
				return "&Start";
			}
		}

		/// <summary>
		/// Executes the command
		/// </summary>
		public override void Execute()
		{
			// The compile type is fixed to a console program; the other arguments are the same on every run,
			// and the registered IApplication must be a MainForm for the cast to succeed.
			CompileType compileType = CompileType.ConsoleExe;

			((MainForm) Services.ServiceManager.Application).CompileAndRun(false, null, compileType, true);
		}

		public override Image SmallImage
		{
			get
			{
				return Images.Start;
			}
		}

		#endregion
	}
}
