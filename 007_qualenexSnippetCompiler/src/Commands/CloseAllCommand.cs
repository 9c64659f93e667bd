/*
 * Command File.CloseAll that asks the editor container to close every open editor; the project
 * import command reuses it.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class CloseAllCommand : TextEditorCommand
	{
		public CloseAllCommand()
			: base("File.CloseAll")
		{
		}

		public override void Execute()
		{
			EditorContainer.CloseAll();
		}

		public override string Text
		{
			get
			{
				return "Close A&ll";
			}
		}
	}
}
