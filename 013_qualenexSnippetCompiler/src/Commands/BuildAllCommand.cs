/*
 * An auto-registered Build.All command with the build-all icon that passes building every open
 * snippet to the registered build service.
 */
using System.Drawing;

using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	internal class BuildAllCommand : TextEditorCommand
	{
		public BuildAllCommand() : base("Build.All")
		{
		}

		public override string Text
		{
			get
			{
				return "Build &All";
			}
		}

		public override void Execute()
		{
			ServiceManager.BuildService.BuildAll();
		}

		public override Image SmallImage
		{
			get
			{
				return Images.BuildAll;
			}
		}
	}
}
