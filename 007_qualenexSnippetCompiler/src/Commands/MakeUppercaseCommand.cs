/*
 * Command Edit.MakeUppercase that turns the selection, or the word at the caret, to upper case.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class MakeUppercaseCommand : TextEditorCommand
	{
		public MakeUppercaseCommand()
			: base("Edit.MakeUppercase")
		{
		}

		public override void Execute()
		{
			Editor.MakeUpperCase();
		}

		public override string Text
		{
			get
			{
				return "Make &Uppercase";
			}
		}
	}
}
