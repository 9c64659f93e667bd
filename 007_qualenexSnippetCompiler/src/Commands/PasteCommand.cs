/*
 * Command Edit.Paste that calls Paste on the current editor and shows Paste.png as its small
 * image; it derives from CommandBase rather than TextEditorCommand.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class PasteCommand : CommandBase
	{
		public PasteCommand()
			: base("Edit.Paste")
		{
		}

		public override void Execute()
		{
			Editor.Paste();
		}

		public override string Text
		{
			get
			{
				return "&Paste";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "Paste.png";
			}
		}
	}
}
