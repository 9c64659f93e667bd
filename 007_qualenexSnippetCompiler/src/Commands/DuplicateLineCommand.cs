/*
 * Command Edit.DuplicateLine whose Execute calls DuplicateLine on the current editor; its menu
 * text uses p as the access key.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class DuplicateLineCommand : TextEditorCommand
	{
		public DuplicateLineCommand()
			: base("Edit.DuplicateLine")
		{
		}

		public override void Execute()
		{
			Editor.DuplicateLine();
		}

		public override string Text
		{
			get
			{
				return "Du&plicate Line";
			}
		}
	}
}
