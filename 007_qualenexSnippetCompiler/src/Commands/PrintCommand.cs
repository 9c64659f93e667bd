/*
 * Command File.Print that prints the current editor after the print dialog.
 */
namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class PrintCommand : TextEditorCommand
	{
		public PrintCommand()
			: base("File.Print")
		{
		}

		public override void Execute()
		{
			Editor.Print();
		}

		public override string Text
		{
			get
			{
				return "&Print...";
			}
		}

		protected override string SmallImageName
		{
			get
			{
				return "Print.png";
			}
		}
	}
}
