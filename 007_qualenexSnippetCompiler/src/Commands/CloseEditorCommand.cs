/*
 * Command File.Close that closes the current editor, asking first whether to save it when it was changed.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class CloseEditorCommand : TextEditorCommand
	{
		public CloseEditorCommand()
			: base("File.Close")
		{
		}

		public override void Execute()
		{
			EditorContainer.Close(Editor);
		}

		public override string Text
		{
			get
			{
				return "&Close";
			}
		}
	}
}
