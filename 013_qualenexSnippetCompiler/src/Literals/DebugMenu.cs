/*
 * Holds captions for the debug menu commands, with an ampersand before each access key letter. The
 * last two are internal, so they are visible only within this assembly.
 */
using System;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Literals
{
	public class DebugMenu
	{
		public const string Start = "&Start";
		public const string StartAll = "Start &All";
		public const string StartAsWinForm = "Start as &WinForm";
		public const string StartAllAsWinForm = "Start All as W&inForm";
		public const string KillProcess = "Kill Process";
		internal const string CreateNamespaceCache = "Create Namespace Cache";
		internal const string ThrowUnhandledException = "Throw Unhandled Exception";
	}
}
