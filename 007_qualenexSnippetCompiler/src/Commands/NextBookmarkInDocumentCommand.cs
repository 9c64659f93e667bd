/*
 * Command Edit.NextBookmarkInDocument that moves the caret to the next bookmark of the current editor.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class NextBookmarkInDocumentCommand : TextEditorCommand
	{
		public NextBookmarkInDocumentCommand()
			: base("Edit.NextBookmarkInDocument")
		{
		}

		public override void Execute()
		{
			Editor.GoToNextBookmark();
		}

		public override string Text
		{
			get
			{
				return "&Next Bookmark";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "NextBookmark.png";
			}
		}
	}
}
