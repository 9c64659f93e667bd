/*
 * A context menu strip that also holds a CodeTabPage reference.
 */
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Controls
{
    class CodeTabPageContextMenu : ContextMenuStrip
    {
        public CodeTabPage TabPage;
    }
}
