/*
 * Declares the two modes, adding or editing an exception, that an exception form can be opened in.
 */
using System.Windows.Forms;
using CYVETO.CodeAuditor.Business;
using CYVETO.Framework.WindowsUI.Controls;
using CYVETO.Framework.WindowsUI.OutLookBar;

namespace CYVETO.CodeAuditor.WindowsUI
{
	public enum ExceptionFormUse {AddException, EditException}
}
