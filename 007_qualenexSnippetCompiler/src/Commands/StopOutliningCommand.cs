/*
 * Command Edit.StopOutlining that removes the outlining of the current editor.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class StopOutliningCommand : TextEditorCommand
	{
		public StopOutliningCommand()
			: base("Edit.StopOutlining")
		{
		}

		public override void Execute()
		{
			Editor.StopOutlining();
		}

		public override string Text
		{
			get
			{
				return "&Stop Outlining";
			}
		}
	}
}
