/*
 * Prepares files for running snippets: it checks the web root, copies extra references, writes
 * ASP.NET tabs into the web root and opens the selected one in a browser, creates a temporary
 * compile folder per run and writes each other tab to a file named after its tab index. It also
 * builds a minimal config that names a runtime version and lists framework version folders under
 * the Windows directory. Paths come from the shared Settings instance, and most failures are
 * reported in message boxes instead of being thrown.
 */
namespace qualenex.SnippetCompiler {
	using System;
	using System.Collections;
	using System.Diagnostics;
	using System.IO;
	using System.Windows.Forms;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Summary description for CompilerUtil.
	/// </summary>
	public class CompilerUtil {
		/// <summary>
		/// Reference shared by every method here; the web root, web URL and reference list are read
		/// from it on each call.
		/// </summary>
		private static Settings _settings = Settings.Instance;

		/// <summary>
		/// Returns true if the web root exists.  If it doesn't,
		/// an error message is shown.
		/// </summary>
		/// <returns></returns>
		public static bool WebRootExists() {
			if (Directory.Exists(_settings.WebRoot)) {
				return true;
			}
	
			Util.ShowErrorMessageBox("Cannot copy the files to the web root '{0}', as it does not exist.  Please enter a vaild folder and try again.", _settings.WebRoot);
			// The options dialog opens modally on its Web page, and false is returned only after
			// it closes, so a caller has to check again before using the folder.
			OptionsForm f = new OptionsForm();
			f.SetPage("Web");
			f.ShowDialog();
			return false;
		}

		public static void CopyReferences(string destinationDir) {
			string[] defaultRefDirs = qualenex.IO.Path.GetReferencesDirectories();

			// References already inside one of the default reference directories are skipped;
			// every other one is copied by file name into destinationDir, replacing any file of
			// that name.
			foreach (string file in _settings.References) {
				if (!qualenex.IO.Path.IsFileInPath(file, defaultRefDirs)) {
					try {
						File.Copy(file, Path.Combine(destinationDir, Path.GetFileName(file)), true);
					}
					catch (Exception ex) {
						// A failed copy is reported and the loop goes on with the next reference.
						Util.ShowErrorMessageBox("An error occurred while copying the reference '{0}' to '{1}':\n\n{2}", file, destinationDir, ex.Message);
					}
				}
			}
		}

		public static void RunWebPages(CodeTabControl tabControl) {
			// Same check as WebRootExists, but nothing is returned to the caller; the run simply
			// stops.
			if (!Directory.Exists(_settings.WebRoot)) {
				Util.ShowErrorMessageBox("Cannot copy the files to the web root '{0}', as it does not exist.  Please enter a vaild folder and try again.", _settings.WebRoot);
				OptionsForm form = new OptionsForm();
				form.SetPage("Web");
				form.ShowDialog();
				return;
			}

			ArrayList aspx = new ArrayList();
			ArrayList filename = new ArrayList();

			//Get a list of the ASPX pages that need to be browsed
			foreach (CodeTabPage page in tabControl.TabPages) {
				if (page.FileType==CompilerType.ASPNET) {
					string curFilename = Path.GetFileName(page.Filename);
					// Only the file name is compared, so tabs "C:\a\Default.aspx" and
					// "D:\b\Default.aspx" both give "Default.aspx" and clash; the run stops before
					// anything is deleted or written.
					if (filename.Contains(curFilename)) {
						Util.ShowExclamationMessageBox("Web pages", "More than one ASPX snippet has the name '{0}'.  Please ensure all ASPX files have unique names.", curFilename);
						return;

					}
					aspx.Add(page);
					filename.Add(curFilename);
				}
			}

			//Delete any existing files in the web root that have the same name as an aspx file.
			foreach (string file in filename) {
				// All deletions finish before any write, so a delete failure stops the run with no
				// new page written yet.
				string fullPath = Path.Combine(_settings.WebRoot, file);
				if (File.Exists(fullPath)) {
					try {
						File.Delete(fullPath);
					}
					catch (Exception ex) {
						Util.ShowErrorMessageBox("Error while trying to delete existing web file '{0}'.\n\n{1}", fullPath, ex.Message);
						return;
					}
				}
			}

			//Copy the ASPX normally.
			StreamWriter w = null;
			foreach (CodeTabPage page in aspx) {
				// Each page lands in the web root under its file name alone, matching the names
				// checked and deleted above.
				string outputPath = Path.Combine(_settings.WebRoot, Path.GetFileName(page.Filename));
				try {
					// false means overwrite, not append; w is reused across iterations and the
					// finally block closes this iteration's writer.
					w = new StreamWriter(outputPath, false);
					w.Write(page.TextBox.Text);
				}
				catch (Exception ex) {
					Util.ShowErrorMessageBox("Error while trying to write web file '{0}'.\n\n{1}", outputPath, ex.Message);
					return;
				}
				finally {
					if (w!=null) {
						w.Close();
					}
				}
			}

			// Start the ASPX page.
			Process.Start(Path.Combine(_settings.WebUrl, Path.GetFileName(tabControl.SelectedTab.Filename)));
		}

		public static string GetNewCompileFolder() {
			// A new GUID-named subfolder per call, under the base folder below, keeps separate
			// compile runs from sharing files; null is returned when it cannot be created.
			string tempFolder = Path.Combine(GetBaseCompileFolder(), Guid.NewGuid().ToString());
			try {
				Directory.CreateDirectory(tempFolder);
				return tempFolder;
			}
			catch (Exception ex) {
				Util.ShowErrorMessageBox("The following error occurred while trying to create the temporary compile directory '{0}':\n\n{1}", tempFolder, ex.Message);
				return null;
			}
		}

		public static string GetBaseCompileFolder() {
			// Fixed folder under the user's temp path that holds every per-run compile folder.
			return Path.Combine(Path.GetTempPath(), "SnippetCompilerTemp");
		}

		public static string[] CreateCodeFiles(TabControl tabControl, string tempFolder) {
			ArrayList tabPages = new ArrayList();
			string result;
			foreach (CodeTabPage page in tabControl.TabPages) {
				result = CreateCodeFile(tabControl, page, tempFolder);
				// ASP.NET tabs yield "" and are left out, so an index into the returned array need
				// not equal the tab index.
				if (result!="") {
					tabPages.Add(result);
				}
			}
			return (string[])tabPages.ToArray(typeof(string));
		}

		public static string CreateCodeFile(TabControl tabControl, CodeTabPage tabPage, string tempFolder) {
			if (tabPage.FileType==CompilerType.ASPNET) {
				return "";
			}
			// The file name is the tab's index with no extension, e.g. the third tab is written to
			// tempFolder\2.
			string outputPath = Path.Combine(tempFolder, tabControl.TabPages.IndexOf(tabPage).ToString());
			StreamWriter writer = null;

			try {
				writer = new StreamWriter(outputPath, false);
				writer.Write(tabPage.TextBox.Text);
				writer.Close();
			}
			catch (Exception ex) {
				Util.ShowErrorMessageBox("The following error occurred while trying to write the code file for '{0}':\n\n{1}", tabPage.Text, ex.Message);
			}
			finally {
				if (writer!=null) {
					writer.Close();
				}
			}

			return outputPath;
		}

		public static string CreateAppConfig(string runtimeVersion) {
			// runtimeVersion is inserted into the version attribute as given, with no escaping.
			return string.Format(@"<configuration><startup><requiredRuntime version=""{0}""/></startup></configuration>", runtimeVersion);
		}

		public static string[] GetRuntimeVersions() {
			// Keeps folders named like "v1.2.3"; the pattern is not anchored, so a name that
			// merely contains such text also passes.
			Regex versionRegex = new Regex(@"v[0-9]+\.[0-9]+\.[0-9]+");
			// Framework folders are looked for under the windir environment variable; if that
			// folder is absent, an empty array is returned.
			string dotNetDir = Path.Combine(Environment.GetEnvironmentVariable("windir"), @"Microsoft.NET\Framework");
			if (Directory.Exists(dotNetDir)) {
				ArrayList versions = new ArrayList();
				string versionName;
				foreach (string possibleVersionFolder in Directory.GetDirectories(dotNetDir)) {
					versionName = Path.GetFileName(possibleVersionFolder);
					if (versionRegex.IsMatch(versionName)) {
						versions.Add(versionName);
					}
				}
				return (string[])versions.ToArray(typeof(string));
			}
			else {
				return new string[0];
			}
		}
	}
}
