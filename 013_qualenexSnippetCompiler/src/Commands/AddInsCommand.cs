/*
 * An auto-registered Tools.AddIns command that shows a new add-ins dialog modally each time it
 * runs.
 */
using qualenex.SnippetCompiler.Forms;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class AddInsCommand : CommandBase
	{
		public AddInsCommand() : base("Tools.AddIns")
		{
		}

		public override void Execute()
		{
			AddInsForm dialog = new AddInsForm();
			dialog.ShowDialog();
			dialog.Dispose();
		}

		public override string Text
		{
			get
			{
				return "&Add-ins...";
			}
		}
	}
}
