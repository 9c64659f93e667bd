/*
 * Holds menu captions for the build commands; each ampersand marks the next letter as the keyboard
 * access key.
 */
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Literals
{
	public class BuildMenu
	{
		public const string Current = "&Current";
		public const string All = "&All";
		public const string CurrentToFile = "C&urrent To File...";
		public const string AllToFile = "A&ll To File...";
	}
}
