/*
 * Command File.ExportHtmlToFile that asks for a file name and writes the current editor's text
 * there as a coloured HTML page.
 */
using System.IO;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class ExportHtmlToFileCommand : CommandBase
	{
		public ExportHtmlToFileCommand()
			: base("File.ExportHtmlToFile")
		{
		}

		public override void Execute()
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "HTML Files (*.html)|*.html|All Files (*.*)|*.*";
				dialog.Title = "Export to HTML";
				dialog.FileName = Path.ChangeExtension(Editor.FileInfo.Name, "html");

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					Editor.ExportHtmlToFile(new FileInfo(dialog.FileName));
				}
			}
		}

		public override string Text
		{
			get
			{
				return "&HTML File...";
			}
		}
	}
}
