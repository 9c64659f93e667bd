/*
 * A tab page for the options dialog that carries two settings: whether the page has help, and a
 * help anchor string that starts out empty.
 */
namespace qualenex.SnippetCompiler.Controls
{
	internal class OptionsTabPage : System.Windows.Forms.TabPage
	{
		private bool _hasHelp;
		private string _helpAnchor = "";

		public OptionsTabPage()
		{
		}

		public bool HasHelp
		{
			get
			{
				return _hasHelp;
			}
			set
			{
				_hasHelp = value;
			}
		}

		public string HelpAnchor
		{
			get
			{
				return _helpAnchor;
			}
			set
			{
				_helpAnchor = value;
			}
		}
	}
}
