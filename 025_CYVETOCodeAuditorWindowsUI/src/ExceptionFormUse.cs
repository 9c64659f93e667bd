/*
 * Declares the two modes, adding or editing an exception, that an exception form can be opened in.
 */
using System.Windows.Forms;
using CYVETO.CodeAuditor.Business;

namespace CYVETO.CodeAuditor.WindowsUI
{
	public enum ExceptionFormUse {AddException, EditException}
}
