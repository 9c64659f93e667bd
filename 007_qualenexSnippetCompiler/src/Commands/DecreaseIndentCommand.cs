/*
 * Command Edit.DecreaseIndent that calls DecreaseIndent on the current editor; like the other
 * bitmap-icon commands it names DecreaseIndent.bmp and reports magenta as the colour to treat as
 * transparent in that bitmap.
 */
using System.Drawing;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class DecreaseIndentCommand : TextEditorCommand
	{
		public DecreaseIndentCommand()
			: base("Edit.DecreaseIndent")
		{
		}

		public override void Execute()
		{
			Editor.DecreaseIndent();
		}

		public override string Text
		{
			get
			{
				return "&Decrease Line Indent";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "DecreaseIndent.bmp";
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
