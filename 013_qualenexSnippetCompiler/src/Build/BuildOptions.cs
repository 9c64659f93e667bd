/*
 * Carries a build's output path and the kind of output to produce.
 */
namespace qualenex.SnippetCompiler.Build
{
	public class BuildOptions
	{
		public string OutputFilename;
		public CompileType CompileType;
	}
}
