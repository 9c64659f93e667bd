/*
 * JScript.NET plug-in that supplies a name, an extension, a comment prefix, highlighting, a
 * template and a compiler from JScriptCodeProvider. It adds no options page, aliases or outlining
 * parser of its own.
 */
using System.IO;
using Microsoft.JScript;
using System.CodeDom.Compiler;

namespace qualenex.SnippetCompiler.Languages
{
	public class JScriptLanguage : CodeDomLanguageBase
	{
		public override string Name
		{
			get { return "JScript.NET"; }
		}

		public override string FileExtension
		{
			get { return "js"; }
		}

		public override string SingleLineCommentPrefix
		{
			get { return "//"; }
		}

		protected override SyntaxHighlightingFile SyntaxHighlightingFile
		{
			get
			{
				Stream stream = ResourceUtil.GetSyntaxStream("JScript.xml");
				return new SyntaxHighlightingFile("JScript.xml", stream);
			}
		}

		public override Stream DefaultTemplateFileStream
		{
			get { return ResourceUtil.GetTemplateStream("Default.js"); }
		}

		public override string UsingRegex
		{
			// "import System.IO;" captures "System.IO". The trailing semicolon is required for the
			// line to match.
			get { return "import (?<namespace>.*);"; }
		}

		protected override ICodeCompiler CreateCompiler()
		{
			JScriptCodeProvider jscriptCodeProvider = new JScriptCodeProvider();
			return jscriptCodeProvider.CreateCompiler();
		}
	}
}
