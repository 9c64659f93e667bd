/*
 * An auto-registered Tools.References command that shows the references dialog modally, owned by
 * the application's main form.
 */
using System.Windows.Forms;
using qualenex.SnippetCompiler.Forms;

namespace qualenex.SnippetCompiler.Commands
{
	[AutoRegisterCommand]
	public class ShowReferencesCommand : CommandBase
	{
		public ShowReferencesCommand() : base("Tools.References")
		{
		}

		public override string Text
		{
			get
			{
				return "&References...";
			}
		}

		public override void Execute()
		{
			using (ReferencesForm form = new ReferencesForm())
			{
				form.ShowDialog( (Form)Application );
			}
		}
	}
}
