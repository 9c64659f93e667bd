/*
 * Command Edit.ToggleBookmark that sets or removes the bookmark on the caret's line.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class ToggleBookmarkCommand : TextEditorCommand
	{
		public ToggleBookmarkCommand()
			: base("Edit.ToggleBookmark")
		{
		}

		public override void Execute()
		{
			Editor.ToggleBookmark(Editor.Position.Line);
		}

		public override string Text
		{
			get
			{
				return "&Toggle Bookmark";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "ToggleBookmark.png";
			}
		}
	}
}
