/*
 * Command Edit.ToggleOutliningExpansion that looks up the editor container service and toggles
 * outlining on its selected editor; with no editor selected, the null check turns Execute into a
 * no-op.
 */
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class ToggleOutliningExpansionCommand : TextEditorCommand
	{
		public ToggleOutliningExpansionCommand() : base("Edit.ToggleOutliningExpansion")
		{
		}

		public override string Text
		{
			get { return "&Toggle Outlining Expansion"; }
		}

		public override void Execute()
		{
			IEditorContainer editorContainer = (IEditorContainer)ServiceContainer.GetService(typeof (IEditorContainer));
			if (editorContainer.SelectedEditor != null)
			{
				editorContainer.SelectedEditor.ToggleOutliningExpansion();
			}
		}
	}
}
