/*
 * The wizard's jobs, each driven through its forms as a user clicks and types, on a copy of the
 * shipped database (TempDatabaseTests), while unregistered: select a job, the files, a solution's
 * projects, an exclusion built with the regex wizard, the rules, e-mail and schedule, a run with a
 * replacement, a settings file saved and opened with the database picked, the Help menu's pages,
 * and the command line. ModalAnswer answers the questions and dialogs the forms open.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Common;
using CYVETO.CodeAuditor.REWizard;
using CYVETO.CodeAuditor.WindowsUI;
using Path = System.IO.Path;

namespace CYVETO.CodeAuditor.UnitTests
{
	/// <summary>
	/// Answers the next modal window (a message box or a dialog) by clicking its button with the
	/// given text, after fill has filled it in; Text then holds the window's caption and message.
	/// </summary>
	internal sealed class ModalAnswer : IDisposable
	{
		/// <summary>
		/// A Windows Forms timer ticks on the thread that created it, through whatever message loop
		/// is running there, so it still fires while a modal dialog's own loop blocks the test.
		/// </summary>
		private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
		private readonly string _button;
		private readonly Action<Form> _fill;
		/// <summary>
		/// Empty until a window is answered; a test reads it after the click that raised the
		/// window.
		/// </summary>
		public string Text = string.Empty;

		public ModalAnswer(string button) : this(button, null) { }

		public ModalAnswer(string button, Action<Form> fill)
		{
			_button = button;
			_fill = fill;
			// The open forms are polled every 100 ms until a matching window shows up.
			_timer.Interval = 100;
			_timer.Tick += delegate
			{
				// A copy of OpenForms is walked because clicking a button can close a form and
				// change the live collection.
				foreach (Form form in new ArrayList(Application.OpenForms))
				{
					// Only visible modal windows that hold a button with the wanted text qualify,
					// so the wizard's own non-modal pages are passed over.
					Button answer = form.Modal && form.Visible ? FindButton(form, _button) : null;
					if (answer == null) continue;
					// The timer stops before the click, so each ModalAnswer answers one window
					// only; a second window needs a ModalAnswer of its own.
					_timer.Stop();
					// For example, Text becomes the caption followed by each private string field,
					// one per line, from the form's class up to, but not including, Form.
					Text = form.Text;
					// a message box keeps its message in a field of its own
					for (Type t = form.GetType(); t != typeof(Form); t = t.BaseType)
						foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
							if (field.FieldType == typeof(string)) Text += "\n" + field.GetValue(form);
					// Fill runs before the click, so text typed into the dialog is in place when
					// the OK handler reads it.
					if (_fill != null) _fill(form);
					answer.PerformClick();
					return;
				}
			};
			_timer.Start();
		}

		/// <summary>
		/// Depth-first search through nested containers, returning the first visible match. The
		/// "&amp;" is stripped because mnemonic captions such as "&amp;Yes" should match "Yes".
		/// </summary>
		private static Button FindButton(Control parent, string text)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is Button && control.Visible && control.Text.Replace("&", "") == text) return (Button)control;
				Button inner = FindButton(control, text);
				if (inner != null) return inner;
			}
			return null;
		}

		/// <summary>
		/// Until disposed, a ModalAnswer whose window never appeared stays armed and would answer a
		/// later window.
		/// </summary>
		public void Dispose()
		{
			_timer.Dispose();
		}
	}

	/// <summary>
	/// Windows Forms controls, dialogs and the clipboard need a single-threaded apartment.
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class WizardTests : TempDatabaseTests
	{
		/// <summary>
		/// Searches all descendants by name and takes the first hit; a missing name throws an index
		/// error instead of returning null.
		/// </summary>
		private static T Find<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		/// <summary>Lets the forms work until done is true, for at most 30 seconds.</summary>
		private static void WaitFor(Func<bool> done)
		{
			// Application.DoEvents pumps the messages that timers, posted callbacks and paint need
			// while the test thread waits.
			DateTime end = DateTime.Now.AddSeconds(30);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			// done is checked again, so a timeout fails the test with this message instead of
			// carrying on.
			Assert.IsTrue(done(), "The forms did not get there in time.");
		}

		/// <summary>A new job, given what the Add Job dialog gives it, made current.</summary>
		private Job NewCurrentJob(string name)
		{
			// The job is saved before it is made current, so the pages shown next find its row in
			// the database.
			Job job = Job.CreateNew();
			job.JobName = name;
			job.IsShowNotes = false;
			job.ProjectType = ProjectType.All;
			job.ProjectLanguage = ProjectLanguage.All;
			job.ProjectVersion = ProjectVersion.All;
			App.TrySave();
			Job.SetCurrentJob(job);
			return job;
		}

		[Test]
		public void SelectJobRefusesARelativeDatabaseAndAddsAndDeletesJobs()
		{
			// The pages are shared single instances, so each test hides what it shows to keep the
			// next test starting clean.
			Form02SelectJobForm form = Form02SelectJobForm.GetForm02SelectJobForm;
			form.Show();
			Find<TextBox>(form, "txtDbPath").Text = "TorteRia2000.mdb";
			// Typing a relative name must disable Next; the full path typed next enables it again.
			Assert.IsFalse(Find<Button>(form, "btnNext").Enabled, "A relative database path was taken.");
			Find<TextBox>(form, "txtDbPath").Text = DbFile;

			// The answer is armed before the click because PerformClick stays inside the Add Job
			// dialog until that dialog is closed.
			using (new ModalAnswer("OK", dialog => Find<TextBox>(dialog, "txtJobName").Text = "Added Job"))
				Find<Button>(form, "addButton").PerformClick();
			ListView jobs = Find<ListView>(form, "jobListView");
			// The added job is expected to be the last item in the list.
			jobs.Items[jobs.Items.Count - 1].Selected = true;
			Assert.AreEqual("Added Job", jobs.SelectedItems[0].Text);
			using (new ModalAnswer("Yes"))
				Find<Button>(form, "deleteButton").PerformClick();
			form.Hide();
			Assert.IsFalse(JobCollection.GetJobList().Exists(delegate(Job j) { return j.JobName == "Added Job"; }));
		}

		[Test]
		public void NextWithNoJobRowSelectedGoesOnWithTheCurrentJob()
		{
			Form02SelectJobForm form = Form02SelectJobForm.GetForm02SelectJobForm;
			form.Show();
			Find<TextBox>(form, "txtDbPath").Text = DbFile;
			ListView jobs = Find<ListView>(form, "jobListView");
			jobs.Items[0].Selected = true;
			// a click on the list's empty space leaves no row selected
			jobs.SelectedItems.Clear();
			Find<Button>(form, "btnNext").PerformClick();
			Form03SelectFilesForm.GetForm03SelectFilesForm.Hide();
			// With no row selected, Next still stores the current job's name as the settings' job.
			Assert.AreEqual(Job.GetCurrentJob().JobName, SettingsData.Args[0].Job);
		}

		[Test]
		public void SaveAsAndOpenCarryThePickedDatabase()
		{
			string picked = Path.Combine(Folder, "Picked.mdb");
			File.Copy(DbFile, picked);
			Form02SelectJobForm form = Form02SelectJobForm.GetForm02SelectJobForm;
			form.Show();
			// Typing the picked path while the page is shown is what WriteConfig writes into the
			// settings file.
			Find<TextBox>(form, "txtDbPath").Text = picked;
			form.Hide();
			string file = Path.Combine(Folder, "Picked.TorteRia");
			App.WriteConfig(file);

			// back on the first database, then the file is opened
			form.Show();
			Find<TextBox>(form, "txtDbPath").Text = DbFile;
			form.Hide();
			// Loading the file is expected to switch both the page's text box and the configured
			// DbPath back to the picked database.
			App.LoadConfig(file);
			form.Show();
			Assert.AreEqual(picked, Find<TextBox>(form, "txtDbPath").Text);
			Assert.AreEqual(picked, CodeAuditorConfiguration.Instance.DbPath);
			form.Hide();
		}

		[Test]
		public void SelectFilesAddsDisablesAndDeletesPaths()
		{
			Job job = NewCurrentJob("Files");
			string folder = Path.GetDirectoryName(Write("src/A.cs", "class A { }"));
			Form03SelectFilesForm form = Form03SelectFilesForm.GetForm03SelectFilesForm;
			form.Show();
			using (new ModalAnswer("OK", dialog => Find<TextBox>(dialog, "folderLocationTextBox").Text = folder))
				Find<Button>(form, "addButton").PerformClick();
			// The stored path only has to begin with the folder, because the dialog may add to
			// what was typed.
			StringAssert.StartsWith(folder, job.Paths[0].PathLocation);

			ListView paths = Find<ListView>(form, "pathsListView");
			// Unticking a row has to disable the path itself, not only change the list view.
			paths.Items[0].Checked = false;
			Assert.IsFalse(job.Paths[0].Enabled, "Unticking did not disable the path.");
			paths.Items[0].Selected = true;
			using (new ModalAnswer("Yes"))
				Find<Button>(form, "deleteButton").PerformClick();
			form.Hide();
			Assert.AreEqual(0, job.Paths.Count);
		}

		[Test]
		public void SelectProjectsTicksTheChosenProjectsOfASolution()
		{
			string sln = Write("sln/App.sln", "Microsoft Visual Studio Solution File, Format Version 9.00\n" +
				"Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"App\", \"App\\App.csproj\", \"{6D1B2C8E-3A41-4F7B-9E0C-2B7A54E1F0A1}\"\nEndProject\n" +
				"Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"Lib\", \"Lib\\Lib.csproj\", \"{6D1B2C8E-3A41-4F7B-9E0C-2B7A54E1F0A2}\"\nEndProject\n");
			Write("sln/App/App.csproj", "<Project />");
			Write("sln/Lib/Lib.csproj", "<Project />");
			using (Form03SelectFilesSelectProjectsForm form = new Form03SelectFilesSelectProjectsForm())
			{
				form.SlnPath = sln;
				// One of the two projects is preselected, so the select-all check box embedded at
				// (1, 0) shows Indeterminate.
				form.SelectedProjects = new ArrayList(new string[] { "Lib" });
				form.Show();
				CollectionAssert.AreEqual(new string[] { "Lib" }, form.GetSelectedProjects());
				CheckBox selectAll = (CheckBox)Find<ListViewEx>(form, "projectsListViewEx").GetEmbeddedControl(1, 0);
				Assert.AreEqual(CheckState.Indeterminate, selectAll.CheckState);
			}
		}

		[Test]
		public void EditingASolutionPathKeepsItsChosenProjects()
		{
			Job job = NewCurrentJob("Projects");
			string sln = Write("sln/App.sln", "Microsoft Visual Studio Solution File, Format Version 9.00\n" +
				"Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"App\", \"App\\App.csproj\", \"{6D1B2C8E-3A41-4F7B-9E0C-2B7A54E1F0A1}\"\nEndProject\n" +
				"Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"Lib\", \"Lib\\Lib.csproj\", \"{6D1B2C8E-3A41-4F7B-9E0C-2B7A54E1F0A2}\"\nEndProject\n");
			Write("sln/App/App.csproj", "<Project />");
			Write("sln/Lib/Lib.csproj", "<Project />");
			// The solution path starts with only Lib chosen, stored as one VSProject row tied to
			// the path's ID.
			CodeAuditorDataSet.VSProjectRow project = App.CodeAuditorDst.VSProject.NewVSProjectRow();
			project.PathID = AddPath(job, PathTypes.VSFile, sln).PathId;
			project.ProjectName = "Lib";
			App.CodeAuditorDst.VSProject.AddVSProjectRow(project);
			App.TrySave();

			Form03SelectFilesForm form = Form03SelectFilesForm.GetForm03SelectFilesForm;
			form.Show();
			Find<ListView>(form, "pathsListView").Items[0].Selected = true;
			// The edit dialog is confirmed without changes; the chosen projects must survive that
			// round trip.
			using (new ModalAnswer("OK"))
				Find<Button>(form, "editButton").PerformClick();
			form.Hide();
			ArrayList projects = new ArrayList();
			foreach (CodeAuditorDataSet.VSProjectRow row in App.CodeAuditorDst.VSProject)
				if (row.RowState != System.Data.DataRowState.Deleted && row.PathID == job.Paths[0].PathId) projects.Add(row.ProjectName);
			CollectionAssert.AreEqual(new string[] { "Lib" }, projects);
		}

		[Test]
		public void RegexWizardBuildsAnExclusionThatMatchesFilePaths()
		{
			using (RegularExpressionWizardForm wizard = new RegularExpressionWizardForm("", true))
			{
				wizard.Show();
				// Inserting the literal escapes the dots, which gives \.designer\.cs.
				Find<TextBox>(wizard, "txtLiteral").Text = ".designer.cs";
				Find<Button>(wizard, "btnInsertLiteral").PerformClick();
				// Only the first sample line can match, and only when matching ignores case, since
				// it is spelled "Designer"; this gives the single match asserted below.
				Find<TextBox>(wizard, "txtSample").Text = "C:\\src\\Form1.Designer.cs\r\nC:\\src\\Form1.cs";
				Find<Button>(wizard, "btnTest").PerformClick();
				Assert.AreEqual(@"\.designer\.cs", wizard.RegEx);
				Assert.AreEqual(1, Find<ListBox>(wizard, "lstMatches").Items.Count);
			}
		}

		[Test]
		public void RulesStepOffersMatchingRulesToAnEmptyJobAndCountsTheirFiles()
		{
			Job job = NewCurrentJob("Rules");
			AddPath(job, PathTypes.File, Write("Store.cs", "class Store { void Save() { try { } catch { } } }"));
			App.TrySave();
			Form04RulesForm form = Form04RulesForm.GetForm04RulesForm;
			// Armed before Show because showing the page for a job with no rules asks at once
			// whether to add matching ones.
			using (ModalAnswer offer = new ModalAnswer("Yes"))
			{
				form.Show();
				StringAssert.Contains("does not have any rules", offer.Text);
			}
			DataGridView grid = Find<DataGridView>(form, "DatagridviewRules");
			Assert.AreEqual(job.JobRules.Count, grid.Rows.Count);
			// the one C# file is counted for the C# rules, and no file for the others
			WaitFor(() => Find<Button>(form, "refreshButton").Enabled);
			form.Hide();
			foreach (DataGridViewRow row in grid.Rows)
			{
				string filter = (string)row.Cells["searchInDataGridViewTextBoxColumn"].Value;
				Assert.AreEqual(filter.Contains("*.cs") ? "1" : "0", row.Cells["NumberOfFiles"].Value, filter);
			}
		}

		[Test]
		public void EditOpensTheRuleSelectedInTheSortedGrid()
		{
			Job job = NewCurrentJob("Sorted");
			foreach (CYVETO.CodeAuditor.Business.Rules.Rule rule in App.GetRules())
				JobRule.CreateNew(job, rule);
			App.TrySave();
			Form04RulesForm form = Form04RulesForm.GetForm04RulesForm;
			form.Show();
			DataGridView grid = Find<DataGridView>(form, "DatagridviewRules");
			// After a descending sort, row 0 is a different rule from the first in the underlying
			// list, so Edit must open the selected grid row rather than the one at the same index
			// in the list.
			grid.Sort(grid.Columns["ruleNameListDataGridViewTextBoxColumn"], System.ComponentModel.ListSortDirection.Descending);
			grid.ClearSelection();
			grid.Rows[0].Selected = true;
			string selected = (string)grid.Rows[0].Cells["ruleNameListDataGridViewTextBoxColumn"].Value;
			string opened = null;
			// Cancel closes the rule dialog without saving; the rule name it showed is captured
			// first.
			using (new ModalAnswer("Cancel", dialog => opened = Find<TextBox>(dialog, "ruleNameTextBox").Text))
				Find<Button>(form, "editButton").PerformClick();
			form.Hide();
			Assert.AreEqual(selected, opened);
		}

		[Test]
		public void TestSampleSaysWhetherTheRulePatternFindsTheSample()
		{
			using (TestSampleForm sample = new TestSampleForm(@"catch\s*\{\s*\}"))
			{
				sample.Show();
				sample.txtExample.Text = "try { Save(); } catch { }";
				Find<Button>(sample, "btnTest").PerformClick();
				StringAssert.Contains("is found", Find<Label>(sample, "lblResult").Text);
			}
		}

		[Test]
		public void EmailRefusesAnEmptyRecipientAndScheduleAndCommandLineWaitForRegistration()
		{
			// EmailDetails makes sure a settings e-mail row exists for the page to bind to.
			Job.SetCurrentJob(JobCollection.GetJobList()[0]);
			EmailDetails();
			Form05EmailAndScheduleForm form = Form05EmailAndScheduleForm.GetForm05EmailAndScheduleForm;
			form.Show();
			Find<CheckBox>(form, "chkEmailEnabled").Checked = true;
			Find<TextBox>(form, "txtSmtpServer").Text = "127.0.0.1";
			// An empty recipient makes the e-mail test stop with a warning, which is read from the
			// answered message box.
			Find<TextBox>(form, "txtEmail2").Text = "";
			using (ModalAnswer warning = new ModalAnswer("OK"))
			{
				Find<Button>(form, "btnEmailTest").PerformClick();
				StringAssert.Contains("recipient email address", warning.Text);
			}
			// Scheduling and batch creation stay disabled while the program is unregistered.
			Assert.IsFalse(Find<CheckBox>(form, "chkScheduleEnabled").Enabled, "Scheduling is open to the free edition.");
			form.Hide();
			Form06CommandLineForm commandLine = Form06CommandLineForm.GetForm06CommandLineForm;
			commandLine.Show();
			Assert.IsFalse(Find<Button>(commandLine, "btnCreate").Enabled, "Batch files are open to the free edition.");
			commandLine.Hide();
		}

		[Test]
		public void RunAsksAboutTheReplacementAndWritesTheReport()
		{
			Job job = NewCurrentJob("Run");
			// Store.cs has two empty catch blocks, so the run raises two replacement questions.
			string file = Write("Store.cs", "class Store\n{\n    void Save() { try { Write(); } catch { } }\n    void Load() { try { Read(); } catch { } }\n}\n");
			AddPath(job, PathTypes.File, file);
			JobRule.CreateNew(job, App.GetRule(App.CodeAuditorDst.Rule.FindByRuleID(1)));
			// Rule 1 is set to replace before saving, so the run offers to rewrite each empty
			// catch.
			App.CodeAuditorDst.Rule.FindByRuleID(1).ShouldReplace = true;
			App.CodeAuditorDst.Rule.FindByRuleID(1).ReplaceString = "catch { throw; }";
			App.TrySave();
			Settings.Default.ReportOutputFolder = Folder;
			bool autoOpen = Settings.Default.ShouldAutoOpenReport;
			// Auto-open is turned off so the run does not open the report; the old value is put
			// back in finally.
			Settings.Default.ShouldAutoOpenReport = false;
			// the run's end comes back to the forms' thread, as under the program's message loop
			SynchronizationContext context = SynchronizationContext.Current;
			// A WindowsFormsSynchronizationContext posts the run's completion to this thread,
			// where WaitFor's DoEvents delivers it.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			try
			{
				Form07StartProcessForm form = Form07StartProcessForm.GetForm07StartProcessForm;
				form.Show();
				Find<CheckBox>(form, "chkReplace").Checked = true;
				// the first finding is replaced, the second skipped
				ModalAnswer skip = null;
				// The fill arms a second answer as soon as the first question appears, so the
				// first finding gets Replace and the second gets Skip.
				using (ModalAnswer question = new ModalAnswer("Replace", delegate { skip = new ModalAnswer("Skip"); }))
				{
					Find<Button>(form, "btnStart").PerformClick();
					WaitFor(() => Form08ResultsForm.GetForm08ResultsForm.Visible);
					StringAssert.Contains("Replace", question.Text);
				}
				// skip was created when the first question was answered; disposing it stops its
				// timer.
				skip.Dispose();
				ListViewItem replaced = Find<ListView>(Form08ResultsForm.GetForm08ResultsForm, "resultsListView").FindItemWithText("Errors replaced");
				// With one finding replaced and one skipped, the results page reports one replaced
				// error.
				Assert.AreEqual("1", replaced.SubItems[1].Text);
				Form08ResultsForm.GetForm08ResultsForm.Hide();
			}
			finally
			{
				Settings.Default.ShouldAutoOpenReport = autoOpen;
				SynchronizationContext.SetSynchronizationContext(context);
			}
			StringAssert.Contains("Write(); } catch { throw; }", File.ReadAllText(file));
			StringAssert.Contains("Read(); } catch { }", File.ReadAllText(file));
			Assert.IsTrue(File.Exists(Path.Combine(Folder, "Run - Standard Report.xml")), "No report was written.");
		}

		[Test]
		public void HelpOpensTheUserGuideAndTheKnowledgeBaseInTheBrowser()
		{
			// the program's Browser setting, pointed at the browser stand-in, which logs what it
			// opens; Mono keeps the configuration it read in its configuration system's cfg
			object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			KeyValueConfigurationCollection appSettings = ((Configuration)system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system)).AppSettings.Settings;
			appSettings.Add("Browser", Path.Combine(BaseConfiguration.ApplicationPath, "Browser.exe"));
			string log = Path.Combine(Folder, "Browser.log");
			Environment.SetEnvironmentVariable("BROWSER_LOG", log);
			try
			{
				Form01WelcomeForm form = Form01WelcomeForm.GetForm01WelcomeForm;
				form.Show();
				// The third top-level menu is searched for the two Help entries by their mnemonic
				// captions.
				foreach (MenuItem item in form.Menu.MenuItems[2].MenuItems)
					if (item.Text == "&User Guide" || item.Text == "&Knowledge Base") item.PerformClick();
				form.Hide();
				// Each Help entry opens one address, so two lines in the log mean both pages were
				// opened.
				WaitFor(() => File.Exists(log) && File.ReadAllLines(log).Length == 2);
			}
			finally
			{
				Environment.SetEnvironmentVariable("BROWSER_LOG", null);
				// Removing the key keeps later tests on the configured browser.
				appSettings.Remove("Browser");
			}
			StringAssert.Contains("/CodeAuditor/UserGuide.aspx", File.ReadAllText(log));
			StringAssert.Contains("/kb/KBResult.aspx", File.ReadAllText(log));
		}

		[Test]
		public void CommandLineAnswersHelpAndRefusesTheFreeEdition()
		{
			TextWriter errorOutput = Console.Error;
			StringWriter error = new StringWriter();
			// Main writes its usage text to Console.Error, which is captured here and restored in
			// finally.
			Console.SetError(error);
			try
			{
				Assert.AreEqual(-1, Startup.Main(new string[] { "/?" }));
				using (ModalAnswer refusal = new ModalAnswer("OK"))
				{
					// Running a job from the command line is refused while unregistered; the
					// refusal shows a message box, answered here.
					Assert.AreEqual(-1, Startup.Main(new string[] { "/job:Sample Job" }));
					StringAssert.Contains("free edition", refusal.Text);
				}
			}
			finally
			{
				Console.SetError(errorOutput);
				// The run type is reset and the exception manager's handlers are taken off both
				// events, so state Main may have set does not reach later tests.
				App.RunType = RunType.WindowsApplication;
				Application.ThreadException -= Microsoft.ApplicationBlocks.ExceptionManagement.ExceptionManager.ThreadExceptionHandler;
				AppDomain.CurrentDomain.UnhandledException -= Microsoft.ApplicationBlocks.ExceptionManagement.ExceptionManager.UnhandledExceptionHandler;
			}
			StringAssert.Contains("/job:name", error.ToString());
		}
	}
}
