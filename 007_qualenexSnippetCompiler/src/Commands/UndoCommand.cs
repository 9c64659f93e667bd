/*
 * Command Edit.Undo that undoes the last change in the current editor; the main window enables it while the editor can undo.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class UndoCommand : CommandBase
	{
		public UndoCommand()
			: base("Edit.Undo")
		{
		}

		public override void Execute()
		{
			Editor.Undo();
		}

		public override string Text
		{
			get
			{
				return "&Undo";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "Undo.png";
			}
		}
	}
}
