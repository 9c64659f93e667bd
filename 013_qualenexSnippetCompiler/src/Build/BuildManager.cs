/*
 * Declares an empty build manager class with no members.
 */
using qualenex.SnippetCompiler.Build;

namespace qualenex.SnippetCompiler.Build
{
	public class BuildManager
	{
	}
}
