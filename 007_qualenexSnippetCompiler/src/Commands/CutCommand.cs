/*
 * Command Edit.Cut that cuts the current editor's selection to the clipboard; its bitmap icon
 * Cut.bmp uses magenta as the transparent colour.
 */
using System.Drawing;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class CutCommand : CommandBase
	{
		public CutCommand()
			: base("Edit.Cut")
		{
		}

		public override void Execute()
		{
			Editor.Cut();
		}

		public override string Text
		{
			get
			{
				return "Cu&t";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "Cut.bmp";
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
