/*
 * Command Edit.IncrementalSearch that starts incremental search in the current editor, or searches again while it runs.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class IncrementalSearchCommand : TextEditorCommand
	{
		public IncrementalSearchCommand()
			: base("Edit.IncrementalSearch")
		{
		}

		public override void Execute()
		{
			Editor.IncrementalSearch();
		}

		public override string Text
		{
			get
			{
				return "&Incremental Search";
			}
		}
	}
}
