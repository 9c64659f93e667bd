/*
 * Captions for the Tools menu. The letter after & is the access key, for example O in Options.
 */
namespace qualenex.SnippetCompiler.Literals
{
	#region ToolsMenu
	internal class ToolsMenu
	{
		public const string Options = "&Options...";
		public const string References = "&References...";
		public const string OrganizeTemplates = "Or&ganize Templates...";
		public const string RefreshTemplatesMenu = "Re&fresh Templates Menu";
	}
	#endregion
}
