/*
 * Holds one source file for a build: its path, its text and the language compiler it belongs to.
 */
namespace qualenex.SnippetCompiler.Build
{
	public class BuildItem
	{
		public string Filename;
		public string Text;
		public CompilerType CompilerType;
			
		public BuildItem()
		{

		}

		public BuildItem(string filename, string text, CompilerType compilerType)
		{
			Filename = filename;
			Text =text;
			CompilerType = compilerType;
		}
	}
}
