// The built-in audit providers, called as the add-in calls them: FxCop's run over the chosen
// assemblies through the FxCopCmd stand-in, its options page, and both providers' project files.
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using NUnit.Framework;
using CYVETO.HealthAuditor.Business;
using CYVETO.HealthAuditor.Common;
using CYVETO.HealthAuditor.FxCopVSAddIn;
using CYVETO.HealthAuditor.NUnitVSAddIn;

namespace CYVETO.HealthAuditor.Tests
{
	[TestFixture]
	public class ProviderTests : HealthAuditorTest
	{
		void seedTools()
		{
			// Only the built-in providers: no plug-in registered on this machine is loaded.
			SeedRegistry(Registry.LocalMachine, @"SOFTWARE\CYVETO\CYVETO Health Auditor\Add-In", "CYVETO Code Auditor", null);
			// The command is stored in the shell's quoted form, program path then "%1", pointing
			// FxCop at the fxcop.exe built into the suite's bin folder.
			SeedRegistry(Registry.ClassesRoot, @"FxCopProject\Shell\Open\Command", "", "\"" + Path.Combine(RepoBin, "FxCop/fxcop.exe") + "\" \"%1\"");
			string nunitGui = Path.Combine(Temp, "nunit-gui.exe");
			File.WriteAllText(nunitGui, "");
			// An empty file is enough here: it is only registered as NUnit's program; these tests
			// never start it themselves.
			SeedRegistry(Registry.ClassesRoot, @"NUnitTestProject\Shell\Open\Command", "", "\"" + nunitGui + "\" \"%1\"");
		}

		/// <summary>
		/// Builds a Project for Temp/name whose .csproj lists the given reference element before a
		/// plain System reference. Passing "" gives a project that references only System, which is
		/// how a test leaves NUnit out. The assembly path points at name/bin/name.dll, which is
		/// never created.
		/// </summary>
		Project project(string name, string reference)
		{
			// The folder must exist before the project file is written into it; bin/ is not
			// created.
			Directory.CreateDirectory(Path.Combine(Temp, name));
			Project p = new Project();
			p.Name = name;
			p.ProjectType = ProjectType.Windows;
			p.ProjectFile = Path.Combine(Temp, name + "/" + name + ".csproj");
			p.AssemblyFile = Path.Combine(Temp, name + "/bin/" + name + ".dll");
			File.WriteAllText(p.ProjectFile, "<Project ToolsVersion=\"2.0\"><ItemGroup>" + reference + "<Reference Include=\"System\" /></ItemGroup></Project>");
			return p;
		}

		/// <summary>
		/// Reads a private instance field by name to reach the options page's controls; a field
		/// declared only on a base type is not found, and the null FieldInfo then throws.
		/// </summary>
		static object field(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		[Test]
		public void FxCopCountsTheMessagesOfItsReportAndFlagsAMissingFolder()
		{
			seedTools();
			FxCopAuditProvider fxcop = new FxCopAuditProvider();
			StringDictionary options = new StringDictionary();
			// Options as the provider reads them; ReportPath names an existing folder for the
			// report, which ValidateOptions accepts until it is pointed at a missing one below.
			options["RulesOptions"] = "1";
			options["RulesFolder"] = "";
			options["ReportPath"] = Temp;
			Project common = new Project();
			// The assembly declaring IAuditProvider is a real built assembly, so the analysis has
			// code to report on.
			common.AssemblyFile = typeof(IAuditProvider).Assembly.Location;

			Assert.IsTrue(fxcop.ValidateOptions(options));
			// With no assembly to analyse FxCopCmd fails and writes no report.
			Assert.IsFalse(fxcop.Execute(options, new Project[0], Path.Combine(Temp, "Sol.sln")).ExecutedSuccessfully);
			ExecuteResult result = fxcop.Execute(options, new Project[] { common }, Path.Combine(Temp, "Sol.sln"));

			Assert.IsTrue(result.ExecutedSuccessfully);
			XmlDocument report = new XmlDocument();
			report.Load(result.GeneratedReportPath);
			// Every Message element in the report must be counted as one failed rule, and the
			// count must be above zero so an always-zero result cannot pass.
			int messages = report.SelectNodes("//Message").Count;
			Assert.That(messages, Is.GreaterThan(0));
			Assert.AreEqual(messages, result.Result.FailedRules);

			// A folder that was never created fails both the provider's check and the options
			// page's check.
			options["ReportPath"] = Path.Combine(Temp, "missing");
			Assert.IsFalse(fxcop.ValidateOptions(options));
			// The first control from GetUIControls is the options page; it reports a failed check
			// on its ErrorProvider, read here from the report path box.
			FxCopVSAddIn.OptionsUI page = (FxCopVSAddIn.OptionsUI)fxcop.GetUIControls()[0];
			page.Options = options;
			page.ValidateOptions();
			ErrorProvider errors = (ErrorProvider)field(page, "errorProvider1");
			Assert.AreEqual("Directory not found.", errors.GetError((Control)field(page, "reportPathTextBox")));
		}

		[Test]
		public void FxCopRunsTheRecommendedRulesWhenItsOptionsWereNeverSaved()
		{
			seedTools();
			// An empty settings file: the FxCop options read for the audit hold nothing saved.
			Configuration.SolutionXmlFilename = Path.Combine(Temp, "SolutionSettings.config");
			Business.Common.CreateEmptyXml(Configuration.SolutionXmlFilename);
			FxCopAuditProvider fxcop = new FxCopAuditProvider();
			Project common = new Project();
			common.AssemblyFile = typeof(IAuditProvider).Assembly.Location;

			// The options as an audit reads them from a solution whose FxCop tab was never saved.
			ExecuteResult result = fxcop.Execute(Business.Common.GetAllOptionsItems(fxcop), new Project[] { common }, Path.Combine(Temp, "Sol.sln"));

			Assert.IsTrue(result.ExecutedSuccessfully);
			// The expected report sits in Temp, the folder of the solution path given to Execute,
			// under the name FxCop Report.xml.
			Assert.AreEqual(Path.Combine(Temp, "FxCop Report.xml"), result.GeneratedReportPath);
			Assert.IsTrue(File.Exists(result.GeneratedReportPath));
		}

		[Test]
		public void ProvidersWriteTheirProjectFiles()
		{
			seedTools();
			Configuration.SolutionXmlFilename = Path.Combine(Temp, "SolutionSettings.config");
			Business.Common.CreateEmptyXml(Configuration.SolutionXmlFilename);
			// Only the Tests project references nunit.framework; App references System alone.
			Project tests = project("Tests", "<Reference Include=\"nunit.framework, Version=2.2.8.0, Culture=neutral\" />");
			Project app = project("App", "");

			// The provider list is reloaded before CreateProjectFiles, which returns the names of
			// the files it wrote into Temp.
			AuditProviderHelper.RefreshDlls();
			string[] files = AuditProviderHelper.CreateProjectFiles(Temp, new Project[] { tests, app });

			// EquivalentTo ignores order: one file each for FxCop and NUnit.
			Assert.That(files, Is.EquivalentTo(new[] { "fxcop.FxCop", "nunit.nunit" }));
			XmlDocument fxcopProject = new XmlDocument();
			fxcopProject.Load(Path.Combine(Temp, "fxcop.FxCop"));
			// FxCop gets a Target for both projects, two in all, though neither dll exists.
			Assert.AreEqual(2, fxcopProject.SelectNodes("FxCopProject/Targets/Target").Count);
			XmlDocument nunitProject = new XmlDocument();
			nunitProject.Load(Path.Combine(Temp, "nunit.nunit"));
			XmlNodeList assemblies = nunitProject.SelectNodes("NUnitProject/Config/assembly");
			// NUnit lists only the project that references nunit.framework, by its full assembly
			// path.
			Assert.AreEqual(1, assemblies.Count);
			Assert.AreEqual(tests.AssemblyFile, ((XmlElement)assemblies[0]).GetAttribute("path"));
		}

		[Test]
		public void NUnitShowsItsRuleFormWhenNoProjectReferencesNUnit()
		{
			Project app = project("App", "");
			// Starts true, so the assertion shows CreateProjectFile really returned false.
			bool written = true;

			// CloseDialogs closes each form shown during the call and records its type name.
			var shown = CloseDialogs(delegate { written = new NUnitAuditProvider().CreateProjectFile(new StringDictionary(), new Project[] { app }, Temp); });

			Assert.IsFalse(written);
			// Exactly one form, the rule form, and no message box.
			Assert.That(shown, Is.EqualTo(new[] { "NUnitRuleForm" }));
			// With no project referencing NUnit and the form closed, no NUnit project file is
			// written.
			Assert.IsFalse(File.Exists(Path.Combine(Temp, "nunit.nunit")));
		}
	}
}
