/*
 * When enabled in the settings, checks at most once a day whether a newer build is published,
 * querying the version web service on a background thread. If the published version is higher than
 * the running product version, it fetches the change notes and asks the user. On yes, it opens the
 * download address in the shell.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Threading;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler
{
	public class AutoUpdateManager
	{
		public static void CheckForNewVersion()
		{
			Settings s = Settings.Instance;
			if (!s.CheckForNewVersion) return;
			// The timestamp is updated as soon as the thread starts, so a failed or slow check
			// still counts for that day.
			if (s.CheckForNewVersionLastCheck.AddDays(1) < DateTime.Now)
			{
				Thread t = new Thread(new ThreadStart(Check));
				t.Start();
				s.CheckForNewVersionLastCheck = DateTime.Now;
			}
		}

		private static void Check()
		{
			// Waits ten seconds before contacting the service.
			Thread.Sleep(10000);
			Version newestVersion = null;

			com.qualenex.www.CurrentVersion cv = new qualenex.SnippetCompiler.com.qualenex.www.CurrentVersion();
			
			try
			{
				string latestVersion = cv.GetCurrentVersion();
				newestVersion = new Version(latestVersion);
			}
			catch (Exception ex)
			{
				Util.ShowErrorMessageBox("There was an error while checking for a new version of Snippet Compiler:\n\n" + ex.Message);
				return;
			}
			// System.Version compares component by component, so 1.10 counts as newer than 1.9.
			if (newestVersion > new Version(Application.ProductVersion))
			{
				string[] versionInfo;
				try { versionInfo = cv.GetCurrentVersionInfo(); }
				catch (Exception ex) { Util.ShowErrorMessageBox("There was an error while checking for a new version of Snippet Compiler:\n\n" + ex.Message); return; }

				if (Util.ShowQuestionMessageBox("New Version", "A new version of Snippet Compiler is available.  The changes in this version follow:\n\n{0}\n\nWould you like to download it?", false, string.Join("\n", versionInfo)) == DialogResult.Yes)
				{
					try { System.Diagnostics.Process.Start("http://www.toolmaker.example/dotnet/snippetcompiler/snippetcompiler.zip"); }
					catch (Exception ex) { Util.ShowErrorMessageBox("An error occurred while trying to download the latest version of Snippet Compiler:\n\n" + ex.Message);}
				}
			}
		}

	}
}
