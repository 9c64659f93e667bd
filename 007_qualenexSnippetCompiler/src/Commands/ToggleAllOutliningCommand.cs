/*
 * Command Edit.ToggleAllOutlining that collapses or expands every outlining node of the current editor.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class ToggleAllOutliningCommand : TextEditorCommand
	{
		public ToggleAllOutliningCommand()
			: base("Edit.ToggleAllOutlining")
		{
		}

		public override void Execute()
		{
			Editor.ToggleAllOutlining();
		}

		public override string Text
		{
			get
			{
				return "Toggle &All Outlining";
			}
		}
	}
}
