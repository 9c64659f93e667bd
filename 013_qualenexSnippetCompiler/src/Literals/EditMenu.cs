/*
 * Holds the Edit menu captions as constants; each ampersand marks the following letter as the
 * menu's access key.
 */
namespace qualenex.SnippetCompiler.Literals
{
	internal class EditMenu
	{
		/// <summary>
		/// Find
		/// </summary>
		public const string Find = "&Find...";
		/// <summary>
		/// Find Next
		/// </summary>
		public const string FindAgain = "Find &Next";
		/// <summary>
		/// Replace
		/// </summary>
		public const string Replace = "&Replace";

		public EditMenu()
		{
		}
	}
}
