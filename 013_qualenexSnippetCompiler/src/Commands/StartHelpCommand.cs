/*
 * An auto-registered Help.Help menu command that opens help through Util.StartHelp and shows the
 * help icon with its magenta pixels drawn transparent.
 */
using System.Drawing;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	internal class StartHelpCommand : CommandBase
	{
		public StartHelpCommand() : base("Help.Help")
		{
		}

		public override string Text
		{
			get
			{
				return "&Help";
			}
		}
		
		public override void Execute()
		{
			Util.StartHelp();
		}

		public override Image SmallImage
		{
			get
			{
				return Images.Help;
			}
		}

		public override Color SmallImageTransparencyColor
		{
			get
			{
				return Color.Magenta;
			}
		}
	}
}
