/*
 * Command File.ExportRtfToFile that asks for a file name and writes the current editor's text
 * there as rich text.
 */
using System.IO;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class ExportRtfToFileCommand : CommandBase
	{
		public ExportRtfToFileCommand()
			: base("File.ExportRtfToFile")
		{
		}

		public override void Execute()
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "RTF Files (*.rtf)|*.rtf|All Files (*.*)|*.*";
				dialog.Title = "Export to RTF";
				dialog.FileName = Path.ChangeExtension(Editor.FileInfo.Name, "rtf");

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					Editor.SaveAsRtf(dialog.FileName);
				}
			}
		}

		public override string Text
		{
			get
			{
				return "&RTF File...";
			}
		}
	}
}
