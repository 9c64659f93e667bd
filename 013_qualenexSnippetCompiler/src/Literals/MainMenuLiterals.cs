/*
 * The top-level main menu captions; each ampersand marks the access-key letter that follows it.
 */
namespace qualenex.SnippetCompiler.Literals
{
	internal class MainMenuLiterals
	{
		public const string File = "&File";
		public const string Edit = "&Edit";
		public const string Debug = "&Debug";
		public const string Build = "&Build";
		public const string View = "&View";
	}
}
