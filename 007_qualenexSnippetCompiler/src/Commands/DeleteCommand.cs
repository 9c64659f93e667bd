/*
 * Command Edit.Delete that deletes the current editor's selection; its icon is the bitmap
 * Delete.bmp, and SmallImageTransparencyColor names magenta as the colour to treat as transparent
 * in it.
 */
using System.Drawing;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class DeleteCommand : TextEditorCommand
	{
		public DeleteCommand()
			: base("Edit.Delete")
		{
		}

		public override void Execute()
		{
			Editor.Delete();
		}

		public override string Text
		{
			get
			{
				return "&Delete";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "Delete.bmp";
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
