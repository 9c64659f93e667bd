/*
 * Declares the contract for turning build items into compiler results under given options.
 */
using System.CodeDom.Compiler;
using qualenex.SnippetCompiler.Common;

namespace qualenex.SnippetCompiler.Build
{
	public interface IBuilder
	{
		CompilerResults Build(BuildOptions buildOptions, params BuildItem[] buildItems);
	}
}
