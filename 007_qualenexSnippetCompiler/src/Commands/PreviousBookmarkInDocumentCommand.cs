/*
 * Command Edit.PreviousBookmarkInDocument that moves the caret to the previous bookmark of the current editor.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class PreviousBookmarkInDocumentCommand : TextEditorCommand
	{
		public PreviousBookmarkInDocumentCommand()
			: base("Edit.PreviousBookmarkInDocument")
		{
		}

		public override void Execute()
		{
			Editor.GoToPreviousBookmark();
		}

		public override string Text
		{
			get
			{
				return "&Previous Bookmark";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "PreviousBookmark.png";
			}
		}
	}
}
