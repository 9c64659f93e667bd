/*
 * Lets the user pick a .csproj or .vbproj file and optionally close the open snippets, then reads
 * the project's XML and opens each listed .cs, .vb or .aspx file in an editor. Choosing Yes runs
 * the registered CloseAllCommand first, No keeps the open snippets, and Cancel returns before the
 * project is read.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;

using qualenex.SnippetCompiler.Services;
using qualenex.SnippetCompiler.Languages;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class ImportVisualStudioProjectCommand : CommandBase
	{
		public ImportVisualStudioProjectCommand()
			: base("File.ImportVisualStudioProject")
		{
		}

		public override void Execute()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "C# Project Files (*.csproj)|*.csproj|VB.NET Project Files (*.vbproj)|*.vbproj|All Valid Project Files (*.vbproj, *.csproj)|*.vbproj;*.csproj";
				dialog.Title = "Import Visual Studio.NET Project";

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					int editorCount = EditorContainer.Count;

					if (editorCount > 0)
					{
						string title = "Close snippets";

						// Adds the plural only for more than one editor: one open editor asks about
						// the open snippet, three ask about the open snippets.
						DialogResult result = MessageBox.Show("Would you like to close the open snippet" + (editorCount > 1 ? "s" : "") + "?", title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question); 
						
						if (result == DialogResult.Yes)
						{
							ICommandManager commandManager = (ICommandManager)ServiceContainer.GetService(typeof(ICommandManager));
							// Taken from the command manager so that the registered, already
							// initialized instance runs.
							CloseAllCommand command = (CloseAllCommand)commandManager[typeof(CloseAllCommand)];
							command.Execute();
						}
						else if(result == DialogResult.Cancel)
						{
							return;
						}
					}

					FileInfo[] files = GetFilesFromCSharpProject(dialog.FileName);

					foreach (FileInfo file in files)
					{
						EditorContainer.LoadFile(file, false);
					}
				}
			}
		}

		public override string Text
		{
			get
			{
				return "&Import VS.NET Project...";
			}
		}

		private static FileInfo[] GetFilesFromCSharpProject(string filename)
		{
			XmlDocument document = new XmlDocument();
			// External references in the project file, such as a DTD, are not fetched while
			// loading.
			document.XmlResolver = null;
			System.Collections.ArrayList files = new System.Collections.ArrayList();
			string directory = Path.GetDirectoryName(filename);

			document.Load(filename);

			// Matches only project files whose root element is VisualStudioProject; any other
			// layout yields no nodes, so nothing is opened.
			XmlNodeList fileNodes = document.SelectNodes("/VisualStudioProject/*/Files/Include/File");

			foreach (XmlNode node in fileNodes)
			{
				string relativeFilename = node.Attributes["RelPath"].Value;
				string extension = Path.GetExtension(relativeFilename);

				// The comparison is case-sensitive, so a file listed as Main.CS is skipped.
				if (extension == ".cs" || extension == ".vb" || extension == ".aspx")
				{
					// RelPath is relative to the project's folder: a project at Work\App.csproj
					// with RelPath Forms\Main.cs opens Work\Forms\Main.cs.
					files.Add(new FileInfo(Path.Combine(directory, relativeFilename)));
				}
			}

			return (FileInfo[])files.ToArray(typeof(FileInfo));
		}
	}
}
