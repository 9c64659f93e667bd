/*
 * Command Edit.CommentSelection that comments out the selected lines with the language's line comment prefix.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class CommentSelectionCommand : TextEditorCommand
	{
		public CommentSelectionCommand()
			: base("Edit.CommentSelection")
		{
		}

		public override void Execute()
		{
			Editor.CommentSelection();
		}

		public override string Text
		{
			get
			{
				return "Co&mment Selection";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "CommentSelection.png";
			}
		}
	}
}
