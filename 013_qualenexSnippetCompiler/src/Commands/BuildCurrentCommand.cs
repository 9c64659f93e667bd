/*
 * An auto-registered Build.Current command with the build icon that passes building the current
 * snippet to the registered build service.
 */
using System.Drawing;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	internal class BuildCurrentCommand : TextEditorCommand
	{
		public BuildCurrentCommand() : base("Build.Current")
		{
		}

		public override string Text
		{
			get
			{
				return "Build &Current";
			}
		}

		public override void Execute()
		{
			ServiceManager.BuildService.BuildCurrent();
		}

		public override Image SmallImage
		{
			get
			{
				return Images.Build;
			}
		}
	}
}
