/*
 * Command registered as "Build.AllToFile" that forwards to the registered BuildService; it
 * supplies no image, so its menu item shows text only.
 */
using qualenex.SnippetCompiler.Forms;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
	/// <summary>
	/// Summary description for BuildAllToFileCommand.
	/// </summary>
	[AutoRegisterCommand()]
	internal class BuildAllToFileCommand : TextEditorCommand
	{
		public BuildAllToFileCommand() : base("Build.AllToFile")
		{
		}

		#region ICommand Members

		public override string Text
		{
			get
			{
				return "Build A&ll To File...";
			}
		}

		public override void Execute()
		{
			// A BuildService must be registered in ServiceManager, or this call fails on null.
			ServiceManager.BuildService.BuildAllToFile();
		}

		#endregion
	}
}
