/*
 * Holds help menu captions; the constants are used through the type, so the empty constructor adds
 * nothing.
 */
namespace qualenex.SnippetCompiler.Literals
{
	public class HelpMenu
	{
		public HelpMenu()
		{
		}

		public const string About = "&About Snippet Compiler...";
		public const string YourFeedback = "Your &Feedback...";
		public const string WebSite = "&Web site...";
		public const string Help = "&Help...";
	}
}
