/*
 * Command File.SaveAs that runs SaveAs on the current editor and stays enabled only while at least
 * one editor is open.
 */
using System.Windows.Forms;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class SaveAsCommand : CommandBase
	{
		public SaveAsCommand()
			: base("File.SaveAs")
		{
		}

		protected override void OnInitialize()
		{
			// One handler serves both events and ignores its arguments, recounting the editors
			// each time; until the first event fires, Enabled keeps its base default.
			EditorEventHandler handler = delegate { Enabled = EditorContainer.Count > 0; };

			EditorContainer.EditorClosed += handler;
			EditorContainer.FileLoaded += handler;
		}

		public override void Execute()
		{
			Editor.SaveAs();
		}

		public override string Text
		{
			get
			{
				return "Save &As...";
			}
		}
	}
}
