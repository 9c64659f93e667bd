/*
 * Command Edit.UncommentSelection that calls UncommentSelection on the current editor, with
 * UncommentSelection.png as its small image and e as the menu access key.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class UncommentSelectionCommand : TextEditorCommand
	{
		public UncommentSelectionCommand()
			: base("Edit.UncommentSelection")
		{
		}

		public override void Execute()
		{
			Editor.UncommentSelection();
		}

		public override string Text
		{
			get
			{
				return "Uncomm&ent Selection";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "UncommentSelection.png";
			}
		}
	}
}
