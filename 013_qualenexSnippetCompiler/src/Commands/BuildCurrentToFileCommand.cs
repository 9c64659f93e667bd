/*
 * An auto-registered Build.CurrentToFile command that asks the build service to build the current
 * snippet to a file.
 */
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	internal class BuildCurrentToFileCommand : TextEditorCommand
	{
		public BuildCurrentToFileCommand() : base("Build.CurrentToFile")
		{
		}

		public override string Text
		{
			get
			{
				return "Build C&urrent To File...";
			}
		}

		public override void Execute()
		{
			ServiceManager.BuildService.BuildCurrentToFile();
		}
	}
}
