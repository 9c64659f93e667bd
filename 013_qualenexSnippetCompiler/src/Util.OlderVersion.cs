/*
 * Shared static helpers for showing message boxes, deleting the temporary compile folder and
 * opening the help page. Every message helper passes its message through ShowMessageBox, which
 * treats it as a composite format string. Cleanup and help failures are reported to the user in an
 * error box rather than thrown.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using qualenex.SnippetCompiler.Common;

namespace qualenex.SnippetCompiler {
	public class Util {

		public static void ShowErrorMessageBox(string message, params string[] args) {
			ShowMessageBox(MessageBoxIcon.Error, MessageBoxButtons.OK, "Error", message, args);
		}

		public static void ShowInfoMessageBox(string title, string message, params string[] args) {
			ShowMessageBox(MessageBoxIcon.Information, MessageBoxButtons.OK, title, message, args);
		}

		public static void ShowExclamationMessageBox(string title, string message, params string[] args) {
			ShowMessageBox(MessageBoxIcon.Warning, MessageBoxButtons.OK, title, message, args);
		}

		public static DialogResult ShowQuestionMessageBox(string title, string message, bool showCancel, params string[] args) {
			return ShowMessageBox(MessageBoxIcon.Question, showCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, title, message, args);
		}

		/// <summary>
		/// Fills the message's {0}, {1}… placeholders from args, so literal braces in a message
		/// must be doubled; returns the button the user pressed.
		/// </summary>
		public static DialogResult ShowMessageBox(MessageBoxIcon icon, MessageBoxButtons buttons, string title, string message, params string[] args) {
			return MessageBox.Show(
				string.Format(message, args),
				title,
				buttons,
				icon
			);
		}

		/// <summary>
		/// Deletes the base compile folder and everything inside it; nothing happens if the folder
		/// is absent.
		/// </summary>
		public static void DeleteTempCompileFolder() {
			string compileFolder = CompilerUtil.GetBaseCompileFolder();
			if (Directory.Exists(compileFolder)) {
				try {
					Directory.Delete(compileFolder, true);
				} catch (Exception e) {
					// The exception message is shown instead of rethrown, so the caller continues
					// even when files in the folder could not be removed.
					ShowErrorMessageBox("There was an error while trying to delete the temp compile folder '{0}'.\n\n{1}", compileFolder, e.Message);
				}
			}
		}

		public static void StartHelp() {
			StartHelp(null);
		}

		public static void StartHelp(string anchor) {
			string startPath = Path.Combine(Application.StartupPath, "Help.html");
			// A null anchor opens the page at its top; an anchor "x" yields "Help.html#x", jumping
			// to that section.
			string queryString = (anchor == null ? "" : "#" + anchor);

			try {
				Process.Start("iexplore", startPath + queryString);
			} catch (Exception exception) {
				ShowErrorMessageBox("There was an error while trying to show help with IE:\n\n" + exception.Message);
			}
		}

	}
}
