/*
 * Command Edit.ViewWhiteSpace that shows or hides spaces, tabs and line ends in every editor by flipping the WhitespaceVisible setting.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class ViewWhiteSpaceCommand : TextEditorCommand
	{
		public ViewWhiteSpaceCommand()
			: base("Edit.ViewWhiteSpace")
		{
		}

		public override void Execute()
		{
			Settings.WhitespaceVisible = !Settings.WhitespaceVisible;
		}

		public override string Text
		{
			get
			{
				return "View &White Space";
			}
		}
	}
}
