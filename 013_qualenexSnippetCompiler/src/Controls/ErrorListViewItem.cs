/*
 * A list row for one compiler error showing its text, line, column and snippet file name, keeping
 * the error and snippet index for later use.
 */
using System.CodeDom.Compiler;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Controls
{
	internal class ErrorListViewItem : ListViewItem
	{
		public ErrorListViewItem( int snippetIndex, string snippetFileName, CompilerError error ) : base( SetText( snippetFileName, error ) )
		{
			SnippetIndex = snippetIndex;
			CompilerError = error;
		}

		private static string[] SetText( string snippetFileName, CompilerError error )
		{
			// Line and column are listed plus one, so a stored line of 4 is shown as 5.
			return new string[]
				{
					error.ErrorText,
					(error.Line+1).ToString(),
					(error.Column+1).ToString(),
					snippetFileName
				};
		}

		public readonly CompilerError CompilerError;
		public readonly int SnippetIndex = -1;
	}
}
