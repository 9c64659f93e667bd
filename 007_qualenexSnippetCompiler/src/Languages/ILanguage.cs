/*
 * Contract for a pluggable language: compilation, templates, syntax highlighting, comment prefix,
 * case sensitivity and alias lookup.
 */
using System.ComponentModel.Design;
using System.IO;
using System.Drawing;

using qualenex.SnippetCompiler.Compiler;

namespace qualenex.SnippetCompiler.Languages
{
	public interface ILanguage
	{
		IAliasProvider AliasProvider { get; }

		bool CaseSensitive { get; }

		CompileResults Compile(CompileType compileType, string assemblyName, string[] references, string[] files, bool includeSymbols);
		
		SyntaxHighlightingFile DefaultSyntaxHighlightingFile { get; }
 
		Stream DefaultTemplateFileStream { get; }

		/// <summary>
		/// Given without the dot: OpenFileCommand turns cs into the pattern *.cs.
		/// </summary>
		string FileExtension { get; }

		void Initialize(ServiceContainer serviceContainer);

		/// <summary>
		/// Compared exactly with the DefaultLanguageName setting to choose the preselected Open
		/// filter.
		/// </summary>
		string Name { get; }

		object SemanticParser { get; }

		string SingleLineCommentPrefix { get; }

		Image SmallImage { get; }

		bool SupportsProperties { get; }

		SyntaxHighlightingFile[] SyntaxHighlightingFiles { get; }

		string UsingRegex { get; }
	}
}
