/*
 * The Snippet Compiler's jobs, each through the program's own commands and services as
 * StartUp.CreateApplication joins them, in this process: the settings live in a temporary folder
 * and message boxes are answered by a timer. One main window serves every test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using NUnit.Framework;

using qualenex.SnippetCompiler.Commands;
using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.Controls;
using qualenex.SnippetCompiler.Controls.Options;
using qualenex.SnippetCompiler.Forms;
using qualenex.SnippetCompiler.Services;

[assembly: Apartment(ApartmentState.STA)]

namespace qualenex.SnippetCompiler.Tests
{
	[TestFixture]
	public partial class SnippetCompilerTests
	{
		/// <summary>
		/// Folder unique to this run that holds the config home, templates, snippets, saved
		/// settings, the forced build's output and the received mail; StopProgram deletes it with
		/// everything inside.
		/// </summary>
		private static string _temp;
		/// <summary>
		/// The one main window every test shares; Output and Errors read its private controls by
		/// reflection.
		/// </summary>
		private static MainForm _mainForm;

		/// <summary>
		/// Mono's Application.StartupPath is the folder of the process's first argument (here the
		/// test host); the program looks for Languages/ there.
		/// </summary>
		[DllImport("__Internal")]
		private static extern int mono_runtime_set_main_args(int argc, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] string[] argv);

		/// <summary>
		/// Runs once before any test; the main arguments are set before CreateApplication and the
		/// settings paths are set before the window is built.
		/// </summary>
		[OneTimeSetUp]
		public void StartProgram()
		{
			// Makes the test directory the program's StartupPath, so Languages/ is found there and
			// the forced-runtime test creates ConfigFiles there too.
			mono_runtime_set_main_args(1, new[] { Path.Combine(TestContext.CurrentContext.TestDirectory, "SnippetCompiler.exe") });
			// The "N" format gives 32 hex digits with no dashes, so each run gets its own folder
			// name.
			_temp = Path.Combine(Path.GetTempPath(), "SnippetCompilerTests-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_temp, "config"));
			// The type cache (IntelliSense, built in a child domain beside the program) is not
			// what these jobs test: an empty one is there already.
			Paths.IntelliSenseDirectory.Create();
			// An empty type cache is written up front.
			File.WriteAllText(Path.Combine(Paths.IntelliSenseDirectory.FullName, "TypeCache.xml"), "<types/>");
			// Only the path is set; nothing here creates the folder, but the tests read Default.vb
			// and Default.js from it and write Other.cs into it.
			Settings.Default.TemplatesPath = Path.Combine(_temp, "Templates");
			// CreateDirectory returns the folder's info, so the setting holds its full path and
			// OpenSnippet can write there at once.
			Settings.Default.SavedSnippetsPath = Directory.CreateDirectory(Path.Combine(_temp, "Snippets")).FullName;

			// ServiceManager's editor container, commands and settings pages used by every test
			// exist only after this call.
			_mainForm = StartUp.CreateApplication();
			_mainForm.Show();
			// Handles pending window messages so the window is fully shown before the first test
			// runs.
			Application.DoEvents();
		}

		/// <summary>
		/// With prompting off, closing the window cannot raise a save box that no timer would
		/// answer.
		/// </summary>
		[OneTimeTearDown]
		public void StopProgram()
		{
			Settings.Default.PromptToSaveOnClosedIfModified = false;
			_mainForm.Close();
			Directory.Delete(_temp, true);
		}

		/// <summary>
		/// Each test starts with no open editors and redirected output; tests that change either
		/// setting rely on this reset.
		/// </summary>
		[SetUp]
		public void CloseEditors()
		{
			// Turned off first so CloseAll closes modified editors without a message box.
			Settings.Default.PromptToSaveOnClosedIfModified = false;
			Settings.Default.RedirectOutput = true;
			// Closes what the previous test left open, so counts such as EditorContainer.Count
			// start at zero.
			ServiceManager.EditorContainer.CloseAll();
		}

		#region Helpers

		private static void Run<T>() where T : ICommand
		{
			// Executes the instance registered with the CommandManager under T, not a new one as
			// `new NewDefaultCommand()` makes.
			ServiceManager.CommandManager[typeof(T)].Execute();
		}

		/// <summary>
		/// Answers the next message box with the given button.
		/// </summary>
		private static void Answer(DialogResult result)
		{
			// A Windows Forms timer ticks on the UI thread, so its ticks still arrive while the
			// modal box runs its own message loop; call Answer just before the command that shows
			// the box.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					// Matches by the box's type name as it stands, and only a modal one.
					if (form.Modal && form.GetType().Name == "MessageBoxForm")
					{
						// Stopped at the first match, so one Answer handles one box; until a box
						// appears the timer keeps ticking every 100 ms.
						timer.Stop();
						// Setting DialogResult on a modal form closes it, and the command that
						// showed the box then gets this result.
						form.DialogResult = result;
						return;
					}
				}
			};
			timer.Start();
		}

		private static T Field<T>(object owner, string name)
		{
			// Reads a private instance field of the object's runtime type; a wrong name makes
			// GetField return null and the call fails with a NullReferenceException.
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		private static IEditor OpenSnippet(string name, string code)
		{
			// Overwrites any file of the same name in the snippets folder, so tests can reuse
			// names.
			string path = Path.Combine(Settings.Default.SavedSnippetsPath, name);
			File.WriteAllText(path, code);
			return ServiceManager.EditorContainer.LoadFile(new FileInfo(path), false);
		}

		private static void SetText(IEditor editor, string code)
		{
			// Replaces the whole text through the selection, as an edit would; the save and close
			// tests then expect the editor to count as modified.
			editor.SelectAll();
			editor.SelectedText = code;
		}

		private static string Output
		{
			get { return Field<TextBox>(_mainForm, "txtOutput").Text; }
		}

		private static ListView Errors
		{
			get { return Field<ListView>(_mainForm, "lvErrors"); }
		}

		#endregion

		[Test]
		public void StartUpLoadsLanguagesMenusAndOptionsPages()
		{
			// EquivalentTo ignores order but demands exactly these three languages.
			string[] languages = ServiceManager.LanguageManager.Languages.Cast<Languages.ILanguage>().Select(l => l.Name).ToArray();
			Assert.That(languages, Is.EquivalentTo(new[] { "C#", "VB.NET", "JScript.NET" }));
			Assert.That(((IApplication)_mainForm).MainMenu.MenuItems["&Tools"], Is.Not.Null);
			string[] pages = ServiceManager.SettingsManager.ControlEntries.Cast<SettingsManager.SettingsControlEntry>().Select(e => e.Text).ToArray();
			// SupersetOf allows more pages; a page under Languages is listed as "Languages|C#".
			Assert.That(pages, Is.SupersetOf(new[] { "General", "Editor", "Fonts", "Files", "Build", "Runtime", "IntelliSense", "Debug", "Languages|C#" }));
		}

		[Test]
		public void SettingsAreSavedAndLoadedBack()
		{
			// Saved to its own file in the temporary folder; the values set on Settings.Default
			// stay for the tests after this one.
			FileInfo file = new FileInfo(Path.Combine(_temp, "Saved.xml"));
			Settings.Default.SpacesPerTab = 7;
			Settings.Default.FormSize = new System.Drawing.Size(700, 500);
			// Stored under Guid.Empty and read back at the assertion below by matching that Guid.
			ServiceManager.SettingsManager.GetSettings(Guid.Empty, "Test")["Key"] = "Value";
			Settings.Default.Save(file);

			Settings loaded = Settings.Load(file);
			Assert.That(loaded.SpacesPerTab, Is.EqualTo(7));
			Assert.That(loaded.FormSize, Is.EqualTo(new System.Drawing.Size(700, 500)));
			// References were not changed here, so the loaded list must equal the current one item
			// for item.
			Assert.That(loaded.References.ToStringArray(), Is.EqualTo(Settings.Default.References.ToStringArray()));
			Assert.That(loaded.CustomSettings.Single(e => e.Guid == Guid.Empty).Settings["Key"], Is.EqualTo("Value"));
			// Reading them back made a serializer assembly; looking through every assembly for a
			// language resource still works.
			Assert.That(Languages.ResourceUtil.GetTemplateStream("Missing.cs"), Is.Null);
		}

		[Test]
		public void NewOpensTheDefaultTemplateAndTheTemplateMenu()
		{
			// The default template text contains the greeting that the run tests look for.
			new NewDefaultCommand().Execute();
			IEditor editor = ServiceManager.Editor;
			Assert.That(editor.IsTemplate, Is.True);
			Assert.That(editor.Text, Does.Contain("Hello from Snippet Compiler"));

			File.WriteAllText(Path.Combine(Settings.Default.TemplatesPath, "Other.cs"), "class Other {}");
			// The template menu is rebuilt so the file just written shows up under File > New.
			MenuBuilder.CreateTemplateMenuItems();
			IMenu newMenu = ((IApplication)_mainForm).MainMenu.MenuItems["&File"].MenuItems["&New"];
			// Single fails unless exactly one item is named Other.cs.
			ToolStripItem item = ((ToolStripMenuItem)newMenu).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Other.cs");
			item.PerformClick();
			// Two editors: the default template from above and Other.cs.
			Assert.That(ServiceManager.EditorContainer.Count, Is.EqualTo(2));
			Assert.That(ServiceManager.Editor.Text, Is.EqualTo("class Other {}"));
		}

		[Test]
		public void SaveAndSaveAllWriteTheEditors()
		{
			IEditor first = OpenSnippet("First.cs", "// first");
			IEditor second = OpenSnippet("Second.cs", "// second");
			SetText(second, "// changed second");
			// SaveCommand writes the second editor, the one opened last.
			Run<SaveCommand>();
			Assert.That(File.ReadAllText(second.FileInfo.FullName), Is.EqualTo("// changed second"));
			Assert.That(second.Modified, Is.False);

			SetText(first, "// changed first");
			Run<SaveAllCommand>();
			Assert.That(File.ReadAllText(first.FileInfo.FullName), Is.EqualTo("// changed first"));
		}

		[Test]
		public void CloseAsksToSaveAChangedSnippet()
		{
			Settings.Default.PromptToSaveOnClosedIfModified = true;
			IEditor editor = OpenSnippet("Close.cs", "// before");
			SetText(editor, "// after");

			// Cancel on the prompt stops CloseAll, so the changed editor stays open.
			Answer(DialogResult.Cancel);
			Run<CloseAllCommand>();
			Assert.That(ServiceManager.EditorContainer.Count, Is.EqualTo(1));

			// Yes saves the snippet and then closes it, so the file holds the edited text.
			Answer(DialogResult.Yes);
			Run<CloseEditorCommand>();
			Assert.That(ServiceManager.EditorContainer.Count, Is.EqualTo(0));
			Assert.That(File.ReadAllText(editor.FileInfo.FullName), Is.EqualTo("// after"));

			OpenSnippet("One.cs", "// one");
			OpenSnippet("Two.cs", "// two");
			OpenSnippet("Three.cs", "// three");
			// These three are unchanged, so no box comes up even with prompting on, and no Answer
			// is set.
			Run<CloseAllCommand>();
			Assert.That(ServiceManager.EditorContainer.Count, Is.EqualTo(0));
		}

		[Test]
		public void ProjectOpensItsSnippetsAndReferences()
		{
			IEditor editor = OpenSnippet("InProject.cs", "// in project");
			SnippetProject saved = new SnippetProject();
			saved.Infos.Add(new SnippetInfo(editor.FileInfo.FullName));
			// The path is only stored and compared and need not exist.
			saved.References.Add("/lib/Some.dll");
			string projectFile = Path.Combine(_temp, "Test.scproj");
			saved.Save(projectFile);
			// Closing first means the editor found afterwards comes from loading the project.
			ServiceManager.EditorContainer.CloseAll();
			string[] references = Settings.Default.References.ToStringArray();

			ServiceManager.EditorContainer.LoadProject(new FileInfo(projectFile));
			Assert.That(ServiceManager.Editor.FileInfo.FullName, Is.EqualTo(editor.FileInfo.FullName));
			// Loading the project replaces the global reference list with the project's.
			Assert.That(Settings.Default.References.ToStringArray(), Is.EqualTo(new[] { "/lib/Some.dll" }));

			// The old list is put back so later builds do not reference the project's path.
			Settings.Default.References.Clear();
			Settings.Default.References.AddRange(references);
		}

		[Test]
		public void StartRunsTheSnippetAndShowsItsOutput()
		{
			new NewDefaultCommand().Execute();
			Run<StartCommand>();
			// With RedirectOutput on, the snippet's console output lands in the output text box.
			Assert.That(Output, Does.Contain("Hello from Snippet Compiler"));
		}

		/// <summary>
		/// With a forced runtime and a fixed assembly name, a second run copies the runtime's
		/// config file over the first run's copy without an error box.
		/// </summary>
		[Test]
		public void AForcedRuntimeRunsAgainUnderTheSameAssemblyName()
		{
			string configFiles = Directory.CreateDirectory(Path.Combine(Application.StartupPath, "ConfigFiles")).FullName;
			// The file name must match ForcedRuntimeVersion set below.
			File.WriteAllText(Path.Combine(configFiles, "v1.1.4322.config"), "<configuration/>");
			Settings.Default.ForceRuntime = true;
			Settings.Default.ForcedRuntimeVersion = "v1.1.4322";
			Settings.Default.UseCustomAssemblyName = true;
			// A full path in the temporary folder, so the build writes Forced.exe and
			// Forced.exe.config there.
			Settings.Default.CustomAssemblyName = Path.Combine(_temp, "Forced");
			// error is read after both runs; the test expects null from it.
			Func<string> error = AnswerMessage();
			try
			{
				new NewDefaultCommand().Execute();
				Run<StartCommand>();
				// The second run writes under the same assembly name, so the config file already
				// exists from the first run.
				Run<StartCommand>();
			}
			finally
			{
				// Reset even when a run throws, so later tests run without a forced runtime or
				// custom name.
				Settings.Default.ForceRuntime = false;
				Settings.Default.ForcedRuntimeVersion = null;
				Settings.Default.UseCustomAssemblyName = false;
				Directory.Delete(configFiles, true);
			}
			Assert.That(error(), Is.Null);
			Assert.That(File.Exists(Path.Combine(_temp, "Forced.exe.config")));
		}

		[Test]
		public void CompileErrorsFillTheErrorList()
		{
			// The bad statement `int x = ;` is on the snippet's third line.
			OpenSnippet("Broken.cs", "class Broken\n{\n\tint x = ;\n}\n");
			Run<BuildCurrentCommand>();
			Assert.That(((IApplication)_mainForm).StatusText, Is.EqualTo("Build failed"));
			ErrorListViewItem item = (ErrorListViewItem)Errors.Items[0];
			// The stored line is 2 while the list's second column shows 3, the line counted from 1
			// in the snippet.
			Assert.That(item.CompilerError.Line, Is.EqualTo(2));
			Assert.That(item.SubItems[1].Text, Is.EqualTo("3"));
		}

		[Test]
		public void AnAddedReferenceIsUsedByTheBuild()
		{
			// Without a reference to the program's own assembly, CompileType cannot be resolved,
			// so the first run ends in errors.
			OpenSnippet("UsesReference.cs", "class UsesReference\n{\n\tstatic void Main() { System.Console.WriteLine(qualenex.SnippetCompiler.CompileType.Dll); }\n}\n");
			Run<StartCommand>();
			Assert.That(Errors.Items.Count, Is.GreaterThan(0));

			Settings.Default.References.Add(typeof(CompileType).Assembly.Location);
			try
			{
				Run<StartCommand>();
				// Writing the enum value prints its name, "Dll".
				Assert.That(Output, Does.Contain("Dll"));
			}
			finally
			{
				// Removed in finally so later builds use the original references even if the
				// assertion fails.
				Settings.Default.References.Remove(typeof(CompileType).Assembly.Location);
			}
		}

		[Test]
		public void VisualBasicRunsThroughVbncAndJScriptReportsItsMissingCompiler()
		{
			// The vbnc folder goes first on PATH so it is found before any other copy.
			string vbnc = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../bin/vbnc"));
			Environment.SetEnvironmentVariable("PATH", vbnc + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
			new OpenFileMenuCommand(new FileInfo(Path.Combine(Settings.Default.TemplatesPath, "Default.vb")), true).Execute();
			Run<StartCommand>();
			Assert.That(Output, Does.Contain("Hello from Snippet Compiler"));

			new OpenFileMenuCommand(new FileInfo(Path.Combine(Settings.Default.TemplatesPath, "Default.js")), true).Execute();
			Run<BuildCurrentCommand>();
			// JScript.NET has no compiler on PATH, so the build's only report is the first error
			// list item.
			Assert.That(Errors.Items[0].Text, Does.StartWith("The JScript.NET compiler could not be run"));
		}

		[Test]
		public void KillProcessStopsARunningSnippet()
		{
			// With output not redirected, the test relies on the snippet still sleeping when
			// StartCommand returns.
			Settings.Default.RedirectOutput = false;
			OpenSnippet("Sleeps.cs", "class Sleeps { static void Main() { System.Threading.Thread.Sleep(60000); } }");
			Run<StartCommand>();
			ICommand kill = ServiceManager.CommandManager[typeof(KillProcessCommand)];
			Assert.That(kill.Enabled, Is.True);

			// The id is read before the kill, while the field still holds the running process.
			int id = Field<Process>(_mainForm, "_runningProcess").Id;
			kill.Execute();
			Assert.That(kill.Enabled, Is.False);
			// Gives the killed process half a second to exit before the process list is checked.
			Thread.Sleep(500);
			Assert.That(Process.GetProcesses().Any(p => p.Id == id), Is.False);
		}

		[Test]
		public void OptionsPagesKeepWhatTheySave()
		{
			// As the Options dialog does: every registered page is created and initialized, and
			// OK saves them all.
			ISettingsControl[] pages = ServiceManager.SettingsManager.ControlEntries.Cast<SettingsManager.SettingsControlEntry>()
				.Select(e => (ISettingsControl)Activator.CreateInstance(e.ControlType)).ToArray();
			foreach (ISettingsControl page in pages)
			{
				page.Initialize(ServiceManager.Instance);
			}
			// Both values are recorded before any page saves, to compare afterwards.
			bool redirect = Settings.Default.RedirectOutput;
			string language = Settings.Default.DefaultLanguageName;
			CheckBox check = Field<CheckBox>(pages.OfType<GeneralControl>().Single(), "chkRedirectOutput");
			// Only this box is changed, so the DefaultLanguageName check shows that saving the
			// other pages leaves their values as they were.
			check.Checked = !check.Checked;

			foreach (ISettingsControl page in pages)
			{
				page.Save();
			}
			Assert.That(Settings.Default.RedirectOutput, Is.EqualTo(!redirect));
			Assert.That(Settings.Default.DefaultLanguageName, Is.EqualTo(language));
		}

		[Test]
		public void ClosingOptionsDisposesEveryPage()
		{
			System.Collections.ArrayList pages = null;
			// The callback reads the dialog's loaded pages and cancels it; pages stays null if no
			// OptionsForm appears.
			OnDialog(f => f is OptionsForm, f =>
			{
				pages = Field<System.Collections.ArrayList>(f, "_loadedControls");
				f.DialogResult = DialogResult.Cancel;
			});
			Run<ShowOptionsCommand>();

			// More than one page must have been loaded, so the check below covers several.
			Assert.That(pages.Count, Is.GreaterThan(1));
			Assert.That(pages.Cast<Control>().All(page => page.IsDisposed), Is.True);
		}

		[Test]
		public void ARemovedCommandCanBeAddedAgain()
		{
			// A separate manager, so removing a command here leaves the application's commands as
			// they are.
			CommandManager manager = new CommandManager();
			ICommand command = new AboutCommand();
			manager.Add(command);

			Assert.That(manager.Remove(typeof(AboutCommand)), Is.True);
			// After removal, a lookup by the command's name throws KeyNotFoundException.
			Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => { ICommand unused = manager[command.Name]; });
			// Adding the same instance again returns it.
			Assert.That(manager.Add(command), Is.SameAs(command));
		}

		[Test]
		public void FeedbackIsMailedToTheSmtpServer()
		{
			// Port 0 lets the system pick a free port; the listener is stopped at once so the SMTP
			// server can bind it.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string mailFolder = Path.Combine(_temp, "Mail");
			string server = Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../bin/SmtpServer.exe");
			// The server runs under mono as a separate process and gets the port and mail folder
			// as arguments, the paths quoted.
			Process smtp = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", server, port, mailFolder)) { UseShellExecute = false });
			try
			{
				// Two seconds for the server to start listening before mail is sent.
				Thread.Sleep(2000);
				// The form's mail goes to the chosen local port.
				Properties.Settings.Default["SmtpPort"] = port;
				SendEmailForm form = new SendEmailForm();
				form.Subject = "Snippet Compiler feedback";
				form.Controls["txtEmailAddress"].Text = "user@example.org";
				form.Controls["txtMessage"].Text = "Works here.";
				form.Send();

				// Single fails unless exactly one mail file was written.
				string mail = File.ReadAllText(Directory.GetFiles(mailFolder).Single());
				Assert.That(mail, Does.Contain("Subject: Snippet Compiler feedback"));
				Assert.That(mail, Does.Contain("Works here."));
			}
			finally
			{
				// Killed in finally so the server never outlives the test.
				smtp.Kill();
			}
		}
	}
}
