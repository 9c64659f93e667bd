/*
 * Holds the view menu caption for the errors and output pane.
 */
namespace qualenex.SnippetCompiler.Literals
{
	public class ViewMenu
	{
		public ViewMenu()
		{
		}

		public const string ErrorsOutput = "Show &Errors/Output";
	}
}
