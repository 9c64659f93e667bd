/*
 * Command named Edit.DeleteHorizontalWhiteSpaceCommand that hands the work to the current editor's
 * DeleteHorizontalWhiteSpace; the ampersand in its text makes H the menu access key.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class DeleteHorizontalWhiteSpaceCommand : TextEditorCommand
	{
		public DeleteHorizontalWhiteSpaceCommand()
			: base("Edit.DeleteHorizontalWhiteSpaceCommand")
		{
		}

		public override void Execute()
		{
			Editor.DeleteHorizontalWhiteSpace();
		}

		public override string Text
		{
			get
			{
				return "Delete &Horizontal White Space";
			}
		}
	}
}
