/*
 * A syntax highlighting definition that a language carries: the file name it is installed under
 * in Paths.SyntaxHighlightingDirectory, and the stream its text is read from.
 */
using System.IO;

namespace qualenex.SnippetCompiler.Languages
{
	public class SyntaxHighlightingFile
	{
		private string _name;
		private Stream _file;

		public SyntaxHighlightingFile(string name, Stream file)
		{
			_name = name;
			_file = file;
		}

		public string Name
		{
			get { return _name; }
		}

		public Stream File
		{
			get { return _file; }
		}
	}
}
