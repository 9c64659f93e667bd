/*
 * Holds captions for the edit menu commands as constants. In Windows Forms menu text the ampersand
 * underlines the letter after it as the access key, e.g. "Cu&t" shows Cut with t as the key.
 */
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Literals
{
	public class EditMenu
	{
		public const string Cut = "Cu&t";
		public const string Copy = "&Copy";
		public const string Paste = "&Paste";
		public const string Delete = "&Delete";
		public const string Undo = "&Undo";
		public const string Redo = "&Redo";
		public const string SelectAll = "Select &All";
		public const string ParameterInfo = "Parameter Inf&o";
		public const string IncrementalSearch = "&Incremental Search";
		public const string Find = "&Find...";
		public const string FindAgain = "Find &Next";
		public const string Replace = "&Replace";
		public const string MakeUppercase = "Make &Uppercase";
		public const string MakeLowercase = "Make &Lowercase";
	}
}
