/*
 * Command File.ExportHtmlToClipboard that copies the current editor's contents to the clipboard as
 * HTML, using c as the menu access key.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class ExportHtmlToClipboardCommand : CommandBase
	{
		public ExportHtmlToClipboardCommand()
			: base("File.ExportHtmlToClipboard")
		{
		}

		public override void Execute()
		{
			Editor.ExportHtmlToClipboard();
		}

		public override string Text
		{
			get
			{
				return "HTML to &Clipboard";
			}
		}
	}
}
