/*
 * Command Edit.MakeLowercase that turns the selection, or the word at the caret, to lower case.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class MakeLowercaseCommand : TextEditorCommand
	{
		public MakeLowercaseCommand()
			: base("Edit.MakeLowercase")
		{
		}

		public override void Execute()
		{
			Editor.MakeLowerCase();
		}

		public override string Text
		{
			get
			{
				return "Make &Lowercase";
			}
		}
	}
}
