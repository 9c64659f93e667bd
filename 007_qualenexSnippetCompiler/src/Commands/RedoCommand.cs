/*
 * Command Edit.Redo that redoes the last undone change in the current editor; the main window enables it while the editor can redo.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class RedoCommand : CommandBase
	{
		public RedoCommand()
			: base("Edit.Redo")
		{
		}

		public override void Execute()
		{
			Editor.Redo();
		}

		public override string Text
		{
			get
			{
				return "&Redo";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "Redo.png";
			}
		}
	}
}
