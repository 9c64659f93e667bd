/*
 * Command File.PrintPreview that opens the current editor's print preview, with PrintPreview.png
 * as its small image and v as the menu access key.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class PrintPreviewCommand : TextEditorCommand
	{
		public PrintPreviewCommand()
			: base("File.PrintPreview")
		{
		}

		public override void Execute()
		{
			Editor.PrintPreview();
		}

		public override string Text
		{
			get
			{
				return "Print Pre&view";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "PrintPreview.png";
			}
		}
	}
}
