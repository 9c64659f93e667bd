/*
 * Command File.Save that saves the current editor; a template is saved through Save As.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class SaveCommand : TextEditorCommand
	{
		public SaveCommand()
			: base("File.Save")
		{
		}

		public override void Execute()
		{
			Editor.Save();
		}

		public override string Text
		{
			get
			{
				return "&Save";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "Save.png";
			}
		}
	}
}
