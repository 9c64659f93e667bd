/*
 * Asks for a .scproj file and opens its snippets through the editor container, which also takes
 * over the project's references and selects the snippet that was selected when it was saved.
 */
using System.IO;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class OpenProjectCommand : CommandBase
	{
		public OpenProjectCommand()
			: base("File.OpenProject")
		{
		}

		public override void Execute()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "Snippet Compiler Projects (*.scproj)|*.scproj";
				dialog.Title = "Open Project";

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					EditorContainer.LoadProject(new FileInfo(dialog.FileName));
				}
			}
		}

		public override string Text
		{
			get
			{
				return "Open P&roject...";
			}
		}
	}
}
