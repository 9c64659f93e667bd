/*
 * An auto-registered Help.About command that shows the About dialog modally over the main window.
 */
using System.Windows.Forms;

using qualenex.SnippetCompiler.Forms;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class AboutCommand : CommandBase
	{
		public AboutCommand() : base("Help.About")
		{
		}

		public override string Text
		{
			get
			{
				return "&About Snippet Compiler";
			}
		}

		public override void Execute()
		{
			using (AboutForm form = new AboutForm())
			{
				form.ShowDialog((Form)Application);
			}
		}
	}
}
