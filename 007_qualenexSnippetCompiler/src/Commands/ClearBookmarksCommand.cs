/*
 * Command Edit.ClearBookmarks that removes every bookmark from the current editor, with
 * ClearBookmarks.png as its small image and c as the access key.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class ClearBookmarksCommand : TextEditorCommand
	{
		public ClearBookmarksCommand()
			: base("Edit.ClearBookmarks")
		{
		}

		public override void Execute()
		{
			Editor.ClearBookmarks();
		}

		public override string Text
		{
			get
			{
				return "&Clear Bookmarks";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "ClearBookmarks.png";
			}
		}
	}
}
