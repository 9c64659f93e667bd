/*
 * Holds tools menu captions as constants, each with an ampersand before its access key letter.
 */
namespace qualenex.SnippetCompiler.Literals
{
	public class ToolsMenu
	{
		public ToolsMenu()
		{
		}

		public const string Options = "&Options...";
		public const string References = "&References...";
		public const string OrganizeTemplates = "Or&ganize Templates...";
		public const string RefreshTemplatesMenu = "Re&fresh Templates Menu";
	}
}
