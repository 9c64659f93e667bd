/*
 * Looks up an alias by name; AliasProvider returns null when none was added.
 */
namespace qualenex.SnippetCompiler.Languages
{
	public interface IAliasProvider
	{
		string GetAlias(string typeName);
	}
}
