/*
 * Command Edit.IncreaseIndent that calls IncreaseIndent on the current editor; it names the bitmap
 * IncreaseIndent.bmp and reports magenta as the colour to treat as transparent in that bitmap.
 */
using System.Drawing;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class IncreaseIndentCommand : TextEditorCommand
	{
		public IncreaseIndentCommand()
			: base("Edit.IncreaseIndent")
		{
		}

		public override void Execute()
		{
			Editor.IncreaseIndent();
		}

		public override string Text
		{
			get
			{
				return "&Increase Line Indent";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "IncreaseIndent.bmp";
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
