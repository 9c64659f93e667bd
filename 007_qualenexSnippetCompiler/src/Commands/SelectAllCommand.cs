/*
 * Command Edit.SelectAll that selects the whole text of the current editor.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class SelectAllCommand : TextEditorCommand
	{
		public SelectAllCommand()
			: base("Edit.SelectAll")
		{
		}

		public override void Execute()
		{
			Editor.SelectAll();
		}

		public override string Text
		{
			get
			{
				return "Select &All";
			}
		}
	}
}
