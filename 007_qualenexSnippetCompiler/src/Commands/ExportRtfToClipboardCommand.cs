/*
 * Command File.ExportRtfToClipboard that copies the current editor's contents to the clipboard as
 * rich text; its menu text uses l as the access key.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class ExportRtfToClipboardCommand : CommandBase
	{
		public ExportRtfToClipboardCommand()
			: base("File.ExportRtfToClipboard")
		{
		}

		public override void Execute()
		{
			Editor.ExportRtfToClipboard();
		}

		public override string Text
		{
			get
			{
				return "RTF to C&lipboard";
			}
		}
	}
}
