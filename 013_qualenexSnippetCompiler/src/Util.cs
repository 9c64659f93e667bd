/*
 * Shared helpers for formatted message boxes, deleting the temporary compile folder and opening
 * the help page. Every message box goes through ShowMessageBox, which fills the {0}-style
 * placeholders from args before showing the box.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;


namespace qualenex.SnippetCompiler
{
	internal class Util
	{
		public static void ShowErrorMessageBox(string message, params string[] args) {
			ShowMessageBox(MessageBoxIcon.Error, MessageBoxButtons.OK, "Error", message, args);
		}

		public static void ShowInfoMessageBox(string title, string message, params string[] args) {
			ShowMessageBox(MessageBoxIcon.Information, MessageBoxButtons.OK, title, message, args);
		}

        public static void ShowExclamationMessageBox(string title, string message, params string[] args)
        {
            ShowMessageBox(MessageBoxIcon.Exclamation, MessageBoxButtons.OK, title, message, args);
        }

		public static DialogResult ShowQuestionMessageBox(string title, string message, bool showCancel, params string[] args) {
			// showCancel adds a Cancel button, so callers must handle DialogResult.Cancel as well
			// as Yes and No.
			MessageBoxButtons buttons = showCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo;
			return ShowMessageBox(MessageBoxIcon.Question, buttons, title, message, args);
		}

		public static DialogResult ShowMessageBox(MessageBoxIcon icon, MessageBoxButtons buttons, string title, string message, params string[] args) {
			// message is always treated as a format string, even when args is empty. For example,
			// ("File {0} missing", "a.cs") shows "File a.cs missing", while a literal brace must
			// be doubled or string.Format throws.
			string fullMessage = string.Format(message, args);
			return MessageBox.Show(fullMessage, title, buttons, icon);
		}

		public static void DeleteTempCompileFolder() {
			string tempFolder = CompilerUtil.GetBaseCompileFolder();
		
			// Deletes the folder and everything under it. Any failure, such as a file that is
			// still in use, is ignored.
			if (Directory.Exists(tempFolder)) {
				try {
					Directory.Delete(tempFolder, true);
				} catch {}
			}
		}
		
		/// <summary>
		/// Opens a web address or folder with the program the desktop has for it. Mono on Unix
		/// does not find that program itself: there the program that the "Browser" setting names
		/// (from the program's folder) opens it, else xdg-open.
		/// </summary>
		public static void StartWithShell(string target)
		{
			string browser = System.Configuration.ConfigurationManager.AppSettings["Browser"];
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				Process.Start(target);
			}
			else if (!string.IsNullOrEmpty(browser))
			{
				Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, browser), '"' + target + '"');
			}
			else
			{
				Process.Start("xdg-open", '"' + target + '"');
			}
		}

		/// <summary>
		/// Shows the help found under the /help folder
		/// </summary>
		public static void StartHelp()
		{
			StartHelp(null);
		}

		/// <summary>
		/// Show the help, but jump to a specific anchor. When anchor is null it'll just
		/// open the help index
		/// </summary>
		public static void StartHelp(string anchor)
		{
			string helpFile = Path.Combine(Application.StartupPath, "Help.html");
			// For example, anchor "build" gives Help.html#build, and null opens the top of the
			// page.
			string anchorPart = (anchor == null ? "" : "#" + anchor);
			try
			{
				// Starts Internet Explorer by executable name, with the file path and anchor as
				// its argument. A launch failure is shown in an error box instead of propagating.
				// Without Internet Explorer (Mono on Unix) the page goes to the desktop's browser.
				if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				{
					StartWithShell(new Uri(helpFile).AbsoluteUri + anchorPart);
					return;
				}
				Process.Start("iexplore", helpFile + anchorPart);
			}
			catch (Exception ex)
			{
				ShowErrorMessageBox("There was an error while trying to show help with IE:\n\n" + ex.Message);
			}
		}
	}
}
