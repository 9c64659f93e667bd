/*
 * Asks for a .scproj file name and saves a project recording the selected editor's index, the
 * configured references and every open editor's full path.
 */
using System.Windows.Forms;

using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class SaveProjectCommand : CommandBase
	{
		public SaveProjectCommand()
			: base("File.SaveProject")
		{
		}

		public override void Execute()
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "Snippet Compiler Projects (*.scproj)|*.scproj";
				dialog.Title = "Save Project";

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					SnippetProject project = new SnippetProject();
					// IndexOf gives the current editor's place in container order, the same order in
					// which the Infos are added below.
					project.SelectedIndex = EditorContainer.IndexOf(Editor);
					project.References.AddRange(Settings.References);

					foreach (IEditor editor in EditorContainer)
					{
						project.Infos.Add(new Configuration.SnippetInfo(editor.FileInfo.FullName));
					}

					project.Save(dialog.FileName);
				}
			}
		}

		public override string Text
		{
			get
			{
				return "Save Pro&ject...";
			}
		}
	}
}
