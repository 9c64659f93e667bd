// The Health Auditor's IDE add-ins in the stand-in IDE (stubs/VSHost), as a user drives them: load
// and unload, Options, Audit, a provider's tutorial, and the 2003 add-in. Each test starts the IDE
// (bin/VSHost.exe, with its configuration pointed at the test's ranking server) on a copy of the
// sample solution (its assemblies and symbols stood in for by one of the suite's), with a settings
// folder of its own (XDG_CONFIG_HOME), and has it run one of the macros below, which click the
// add-in's buttons and answer its dialogs; the macros print what the test checks as "= " lines.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Win32;
using NUnit.Framework;
using VSHost;

namespace CYVETO.HealthAuditor.Tests
{
	[TestFixture]
	public class IdeAddInTests : HealthAuditorTest
	{
		const string AddInKey = @"SOFTWARE\CYVETO\CYVETO Health Auditor\Add-In";

		[SetUp]
		public void SeedMachine()
		{
			CopyFolder(Path.Combine(RepoBin, "../stubs/VSHost/Sample"), Temp);
			foreach (string project in new[] { "Sample", "SampleTests" })
			{
				Directory.CreateDirectory(Path.Combine(Temp, project + "/bin/Debug"));
				foreach (string file in new[] { ".dll", ".pdb" })
					File.Copy(Path.Combine(RepoBin, "CYVETO.HealthAuditor.Common" + file), Path.Combine(Temp, project + "/bin/Debug/" + project + file));
			}
			// The NUnit GUI has no stand-in; a program of the suite takes its place (its version is read).
			File.Copy(Path.Combine(RepoBin, "Browser.exe"), Path.Combine(Temp, "nunit-gui.exe"));
			SeedRegistry(Registry.ClassesRoot, @"FxCopProject\Shell\Open\Command", "", "\"" + Path.Combine(RepoBin, "FxCop/fxcop.exe") + "\" \"%1\"");
			SeedRegistry(Registry.ClassesRoot, @"NUnitTestProject\Shell\Open\Command", "", "\"" + Path.Combine(Temp, "nunit-gui.exe") + "\" \"%1\"");
			SeedRegistry(Registry.ClassesRoot, @"HTTP\shell\open\command", "", "\"" + Path.Combine(RepoBin, "Browser.exe") + "\" \"%1\"");
			SeedRegistry(Registry.LocalMachine, @"SOFTWARE\CYVETO\CYVETO Code Auditor", "InstallationLocation", RepoBin);
			SeedRegistry(Registry.LocalMachine, AddInKey, "CYVETO Code Auditor", Path.Combine(RepoBin, "CYVETO.CodeAuditor.VSAddIn.dll"));
			SeedRegistry(Registry.LocalMachine, @"SOFTWARE\Microsoft\.NETFramework", "SDKINSTALLROOTV1.1", Path.Combine(RepoBin, "SDK"));
			// The editors the add-in registers for the project files are removed afterwards.
			SeedRegistry(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\8.0\Default Editors", "VSHostTest", null);
			SeedRegistry(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\7.1\Default Editors", "VSHostTest", null);
			string settings = Path.Combine(Temp, "config/CYVETO/CYVETO Health Auditor/Settings.config");
			Directory.CreateDirectory(Path.GetDirectoryName(settings));
			File.WriteAllText(settings, "<HealthAuditor><CommonSettings><ShowProjectsToScan>True</ShowProjectsToScan><AutomaticCheckForUpdates>False</AutomaticCheckForUpdates></CommonSettings></HealthAuditor>");
		}

		/// <summary>
		/// Runs the IDE on the sample solution with a macro of IdeMacros; returns the lines it printed
		/// with "= " (and fails on the IDE's errors). The IDE's ranking services are at the port given.
		/// </summary>
		List<string> runIde(string macro, string options, int rankingPort)
		{
			string ide = Path.Combine(Temp, "ide");
			Directory.CreateDirectory(ide);
			File.Copy(Path.Combine(RepoBin, "VSHost.exe"), Path.Combine(ide, "VSHost.exe"), true);
			File.WriteAllText(Path.Combine(ide, "VSHost.exe.config"), File.ReadAllText(Path.Combine(RepoBin, "VSHost.exe.config"))
				.Replace("127.0.0.1:8093", "127.0.0.1:" + rankingPort).Replace("\"Browser.exe\"", "\"" + Path.Combine(RepoBin, "Browser.exe") + "\""));
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(ide, "VSHost.exe") + "\" --profile \"" + Path.Combine(Temp, "profile") + "\" " + options
				+ " --run \"" + typeof(IdeMacros).Assembly.Location + ":" + typeof(IdeMacros).FullName + "." + macro + "\" \"" + Path.Combine(Temp, "Sample.sln") + "\"");
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			start.EnvironmentVariables["MONO_PATH"] = RepoBin;
			start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(Temp, "config");
			start.EnvironmentVariables["BROWSER_LOG"] = Path.Combine(Temp, "browser.log");
			using (Process process = Process.Start(start))
			using (new System.Threading.Timer(delegate { process.Kill(); }, null, 300000, System.Threading.Timeout.Infinite))
			{
				System.Threading.Tasks.Task<string> errors = process.StandardError.ReadToEndAsync();
				List<string> printed = new List<string>();
				string line;
				while ((line = process.StandardOutput.ReadLine()) != null)
					if (line.StartsWith("= "))
						printed.Add(line.Substring(2));
				process.WaitForExit();
				Assert.AreEqual(0, process.ExitCode, "The IDE or its macro failed: " + errors.Result);
				return printed;
			}
		}

		[Test]
		public void LoadBuildsTheToolbarAndUnloadKeepsItsLayout()
		{
			// Found as the IDE finds it: the .AddIn file that the registration tool of bin/ writes.
			ProcessStartInfo register = new ProcessStartInfo("mono", "\"" + Path.Combine(RepoBin, "CYVETO.HealthAuditor.VSAddInRegistration.exe") + "\" /vs2005 /s");
			register.UseShellExecute = false;
			register.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(Temp, "config");
			using (Process process = Process.Start(register))
				process.WaitForExit();

			Assert.That(runIde("LoadUnloadLoad", "", 0), Is.EqualTo(new[] {
				"Audit, Options, Code Auditor Tutorial, FxCop Tutorial, NUnit Tutorial",
				"unloaded: no bar",
				"reloaded at 0, row 3" }));
		}

		[Test]
		public void OptionsWritesTheScanListAndAddsTheProjectFilesToTheSolution()
		{
			List<string> printed = runIde("Options", "--addin " + Path.Combine(RepoBin, "CYVETO.HealthAuditor.VS2005AddIn.dll"), 0);

			Assert.That(printed, Has.Member("OptionsForm [Sample]: Projects To Scan, Code Auditor, FxCop, NUnit, Options, About"));
			Assert.That(printed, Has.Member("tools: CYVETO Code Auditor 2.0, Microsoft FxCop 2.0, NUnit 2.0"));
			Assert.That(printed, Has.Member("AddProjectFilesForm"));
			Assert.That(printed, Has.Member("solution: Sample; Solution Items: codeauditor.TorteRia, fxcop.FxCop, nunit.nunit; SampleTests"));
			Assert.That(printed, Has.Member("editor: TorteRia.exe"));
			Assert.That(File.ReadAllText(Path.Combine(Temp, "SolutionScanList.config")), Does.Contain("<AuditProvider>Code Auditor</AuditProvider>"));
			// With the scan list written, Audit asks first, naming the solution.
			Assert.That(printed, Has.Member("StartForm [Sample]"));
			// The tools' Download links and the About tab's links, then the audit's two reports.
			string opened = browserLog(7);
			foreach (string page in new[] { "/CodeAuditor/", "_gotdotnetfxcop.htm", "_NUnit.htm", "/BugReportOrEnhancement.aspx", "/KBSearch.aspx" })
				StringAssert.Contains(page, opened);
		}

		[Test]
		public void ProviderPagesDisabledWithoutASolutionAreEditableOnceOneIsOpen()
		{
			Assert.That(runIde("OptionsWithoutThenWithSolution", "--addin " + Path.Combine(RepoBin, "CYVETO.HealthAuditor.VS2005AddIn.dll"), 0), Is.EqualTo(new[] {
				"pages: Code Auditor (disabled), FxCop (disabled), NUnit (disabled)",
				"pages: Code Auditor, FxCop, NUnit" }));
		}

		[Test]
		public void AuditRunsTheProvidersWritesThePanesAndRanksTheSolution()
		{
			int port;
			Process server = StartRankingServer(out port);
			try
			{
				List<string> printed = runIde("Audit", "--addin " + Path.Combine(RepoBin, "CYVETO.HealthAuditor.VS2005AddIn.dll"), port);

				Assert.That(printed[0], Is.EqualTo("no .sln: Please save your project(s) with a solution file (.sln) and try again."));
				Assert.That(printed, Has.Member("FinishForm"));
				string panes = string.Join("\n", printed.ToArray());
				StringAssert.Contains("No empty catch blocks", panes);
				StringAssert.Contains(Path.Combine(Temp, "Sample/Calculator.cs") + "(25)", panes);
				StringAssert.Contains("Statement rank: 1", panes);
				string opened = browserLog(2);
				StringAssert.Contains("Sample Job - Standard Report.xml", opened);
				StringAssert.Contains(Path.Combine(Temp, "FxCop Report.xml"), opened);
			}
			finally
			{
				server.Kill();
				server.WaitForExit();
			}
		}

		[Test]
		public void TutorialButtonOpensItsPageInTheBrowser()
		{
			runIde("Tutorial", "--addin " + Path.Combine(RepoBin, "CYVETO.HealthAuditor.VS2005AddIn.dll"), 0);

			string opened = browserLog(3);
			StringAssert.Contains("http://www.tutorials.example/CodeAuditor/Tutorial.aspx", opened);
			StringAssert.Contains("http://tutorials.example/HealthAuditor/FxCopTutorial.aspx", opened);
			StringAssert.Contains("http://rules.example/docs/HealthAuditor/NUnitTutorial.aspx", opened);
		}

		/// <summary>
		/// The browser stand-in's log once it holds the number of pages given: the IDE does not
		/// wait for the browsers it starts, so they may still be writing when it exits.
		/// </summary>
		string browserLog(int pages)
		{
			string log = Path.Combine(Temp, "browser.log");
			for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < pages); i++)
				System.Threading.Thread.Sleep(100);
			return File.ReadAllText(log);
		}

		[Test]
		public void VS2003AddInAuditsAndReusesItsBarNextSession()
		{
			string addIn = "--vs2003 --addin " + Path.Combine(RepoBin, "CYVETO.HealthAuditor.VS2003AddIn.dll");

			StringAssert.Contains("No empty catch blocks", string.Join("\n", runIde("Audit", addIn, 0).ToArray()));
			Assert.That(runIde("Bars", addIn, 0), Is.EqualTo(new[] { "CYVETO Health Auditor Toolbar: Audit, Options, Code Auditor Tutorial, FxCop Tutorial, NUnit Tutorial" }));
		}
	}

	/// <summary>
	/// Macros the stand-in IDE runs for the tests, once the add-in is loaded: they use the IDE as a
	/// user does and print what the tests check, each line starting with "= ".
	/// </summary>
	public static class IdeMacros
	{
		const string BarName = "CYVETO Health Auditor Toolbar";
		/// <summary>Whether the dialogs' links are clicked (and the tools list printed).</summary>
		static bool clickLinks;
		/// <summary>Whether the options window's provider pages are printed, each marked when disabled.</summary>
		static bool printPages;

		public static void LoadUnloadLoad(Ide ide, AddInHost host)
		{
			print(captions(ide.Bars.Find(BarName)));
			// The user moves the bar to the left, on row 3.
			ide.Bars.Find(BarName).Position = 0;
			ide.Bars.Find(BarName).RowIndex = 3;
			host.Disconnect(ext_DisconnectMode.ext_dm_UserClosed);
			print("unloaded: " + (ide.Bars.Find(BarName) == null ? "no bar" : "bar"));
			host.Connect(ext_ConnectMode.ext_cm_AfterStartup);
			print("reloaded at " + ide.Bars.Find(BarName).Position + ", row " + ide.Bars.Find(BarName).RowIndex);
		}

		public static void Options(Ide ide, AddInHost host)
		{
			clickLinks = true;
			foreach (string dialog in click(host, "Options"))
				print(dialog);
			clickLinks = false;
			print("editor: " + Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\VisualStudio\8.0\Default Editors\TorteRia", "Custom", null));
			List<string> projects = new List<string>();
			foreach (ProjectModel project in ide.Solution.Projects.Items)
			{
				List<string> items = new List<string>();
				foreach (ProjectItemModel item in project.ProjectItems.Items)
					items.Add(item.Name);
				items.Sort(StringComparer.Ordinal);
				projects.Add(project.Name + (items.Count > 0 ? ": " + string.Join(", ", items.ToArray()) : ""));
			}
			print("solution: " + string.Join("; ", projects.ToArray()));
			foreach (string dialog in click(host, "Audit"))
				print(dialog);
		}

		public static void OptionsWithoutThenWithSolution(Ide ide, AddInHost host)
		{
			string solution = ide.Solution.FileName;
			printPages = true;
			ide.Solution.Close(false);
			click(host, "Options");
			ide.Solution.Open(solution);
			click(host, "Options");
			printPages = false;
		}

		public static void Audit(Ide ide, AddInHost host)
		{
			string solution = ide.Solution.FileName;
			ide.Solution.Open(Path.Combine(Path.GetDirectoryName(solution), "Sample/Sample.csproj"));
			print("no .sln: " + string.Join(", ", click(host, "Audit").ToArray()));
			ide.Solution.Open(solution);
			foreach (string dialog in click(host, "Audit"))
				print(dialog);
			foreach (OutputWindowPaneModel pane in ide.Windows.Output.Panes.Items)
				print(pane.Name + ": " + pane.Text.Replace("\n", " | "));
		}

		public static void Tutorial(Ide ide, AddInHost host)
		{
			foreach (string caption in new[] { "Code Auditor Tutorial", "FxCop Tutorial", "NUnit Tutorial" })
				click(host, caption);
		}

		public static void Bars(Ide ide, AddInHost host)
		{
			foreach (CommandBarModel bar in ide.Bars.Items)
				print(bar.Name + ": " + captions(bar));
		}

		static string captions(CommandBarModel bar)
		{
			List<string> captions = new List<string>();
			foreach (CommandBarButtonModel button in bar.Controls.Items)
				captions.Add(button.Caption);
			return string.Join(", ", captions.ToArray());
		}

		static void print(string line)
		{
			Console.WriteLine("= " + line);
		}

		/// <summary>
		/// Clicks a button of the add-in's bar while a timer answers the dialogs it opens: the options
		/// window gets every project ticked and OK (or Start), the start and finish dialogs and the
		/// project files notice get OK (Start), message boxes are closed. Returns what was shown: a
		/// message box's text, or a form's type name (the options window with its tab captions).
		/// </summary>
		static List<string> click(AddInHost host, string caption)
		{
			List<string> shown = new List<string>();
			List<Form> answered = new List<Form>();
			using (Timer timer = new Timer())
			{
				timer.Interval = 300;
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms)
						if (form.Visible && form.Modal && !answered.Contains(form))
							shown.Add(answer(form, answered));
				};
				timer.Start();
				host.Click(caption);
			}
			return shown;
		}

		static string answer(Form form, List<Form> answered)
		{
			answered.Add(form);
			FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			if (text != null)
			{
				form.BeginInvoke((MethodInvoker)form.Close);
				return (string)text.GetValue(form);
			}
			string name = form.GetType().Name;
			List<string> tabs = new List<string>();
			Button ok = null;
			foreach (Control control in all(form))
			{
				if (control is TabPage)
					tabs.Add(control.Text);
				if (control.Name == "solutionNameLabel")
					name += " [" + control.Text + "]";
				if (clickLinks && control is LinkLabel)
					typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new LinkLabelLinkClickedEventArgs(((LinkLabel)control).Links[0]) });
				if (clickLinks && control.Name == "applicableToolsListViewEx")
				{
					List<string> tools = new List<string>();
					foreach (ListViewItem item in ((ListView)control).Items)
						tools.Add(item.Text + " " + item.SubItems[1].Text);
					print("tools: " + string.Join(", ", tools.ToArray()));
				}
				if (printPages && control.Name == "mainTabControl")
				{
					TabControl tabControl = (TabControl)control;
					List<string> pages = new List<string>();
					// The provider pages lie between Projects To Scan and the Options and About tabs.
					for (int i = 1; i < tabControl.TabCount - 2; i++)
						pages.Add(tabControl.TabPages[i].Text + (tabControl.TabPages[i].Controls[0].Enabled ? "" : " (disabled)"));
					print("pages: " + string.Join(", ", pages.ToArray()));
				}
				if (control is CheckBox && control.Parent is ListView)
					((CheckBox)control).Checked = true;
				string label = control.Text.Replace("&", "");
				if (control is Button && control.Visible && (label == "OK" || label == "Start") && ok == null)
					ok = (Button)control;
			}
			// Clicked after this tick, as a dialog it opens would hold up the timer.
			form.BeginInvoke(ok != null ? (MethodInvoker)ok.PerformClick : form.Close);
			return tabs.Count > 0 ? name + ": " + string.Join(", ", tabs.ToArray()) : name;
		}

		static IEnumerable<Control> all(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				yield return control;
				foreach (Control child in all(control))
					yield return child;
			}
		}
	}
}
