/*
 * What a language's Compile hands back: the compiler's errors and warnings, and the lines the
 * compiler printed. It sits beside CompileType in the root namespace, where the languages and the
 * main window find it; the Compiler namespace that ILanguage imports holds nothing else.
 */
using System.CodeDom.Compiler;
using System.Collections.Specialized;

namespace qualenex.SnippetCompiler
{
	public class CompileResults
	{
		private CompilerErrorCollection _errors = new CompilerErrorCollection();
		private StringCollection _output = new StringCollection();

		public CompilerErrorCollection Errors
		{
			get { return _errors; }
		}

		public StringCollection Output
		{
			get { return _output; }
		}
	}
}

namespace qualenex.SnippetCompiler.Compiler
{
}
