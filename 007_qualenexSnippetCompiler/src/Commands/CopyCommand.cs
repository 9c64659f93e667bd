/*
 * Command Edit.Copy that copies the current editor's selection to the clipboard; the main window enables it while an editor is open.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class CopyCommand : CommandBase
	{
		public CopyCommand()
			: base("Edit.Copy")
		{
		}

		public override void Execute()
		{
			Editor.Copy();
		}

		public override string Text
		{
			get
			{
				return "&Copy";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "Copy.png";
			}
		}
	}
}
