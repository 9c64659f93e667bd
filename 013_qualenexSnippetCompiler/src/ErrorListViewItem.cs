/*
 * A list view row that also records which snippet it refers to, with -1 meaning none was given.
 */
using System.Windows.Forms;

namespace qualenex.SnippetCompiler
{
	/// <summary>
	/// Summary description for ErrorListViewItem.
	/// </summary>
	public class ErrorListViewItem : ListViewItem {
		public int SnippetIndex = -1;
		public ErrorListViewItem(int snippetIndex, string[] subItems): base(subItems) {
			SnippetIndex = snippetIndex;
		}
	}
}
