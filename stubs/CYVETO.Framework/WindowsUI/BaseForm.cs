// Stand-in for CYVETO.Framework.WindowsUI.BaseForm (the maker's shared framework): the plain
// window that the products' forms and dialogs derive from.
using System;
using System.Windows.Forms;

namespace CYVETO.Framework.WindowsUI
{
    /// <summary>
    /// Base of the products' windows; a plain form.
    /// </summary>
    public class BaseForm : Form
    {
        public BaseForm()
        {
        }
    }
}
