/*
 * Declares a lookup that maps an alias string to another string.
 */
namespace qualenex.SnippetCompiler {
	public interface IAliasProvider {
		string GetAlias(string alias);
	}
}
