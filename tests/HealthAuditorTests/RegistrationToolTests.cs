// The registration tool's switches, through Startup.Main as the installer starts it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using NUnit.Framework;
using CYVETO.HealthAuditor.VSAddInRegistration;

namespace CYVETO.HealthAuditor.Tests
{
	[TestFixture]
	public class RegistrationToolTests : HealthAuditorTest
	{
		/// <summary>
		/// Key holding the value for each add-in the tool registers against.
		/// </summary>
		const string AddInKey = @"SOFTWARE\CYVETO\CYVETO Health Auditor\Add-In";
		/// <summary>
		/// The 2003 IDE's per-user add-in key, where LoadBehavior is set.
		/// </summary>
		const string VS2003AddInKey = @"Software\Microsoft\VisualStudio\7.1\AddIns\CYVETOHealthAuditor.Connect";
		/// <summary>
		/// The COM class key the 2003 registration writes under ClassesRoot.
		/// </summary>
		const string ClsidKey = @"CLSID\{256F1608-D7D9-435F-8807-34DBB1234BB9}";

		/// <summary>
		/// Resets the two static flags, which keep the last run's /u and /s across calls, then
		/// invokes Main and returns the text of each dialog closed during it; an empty list means
		/// the run showed nothing.
		/// </summary>
		static List<string> run(params string[] args)
		{
			VSAddInRegistration.Common.IsUnregister = false;
			VSAddInRegistration.Common.IsSilentMode = false;
			// Main is non-public, so it is reached by reflection; its exceptions arrive wrapped in
			// TargetInvocationException.
			MethodInfo main = typeof(Startup).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			return CloseDialogs(delegate { main.Invoke(null, new object[] { args }); });
		}

		[Test]
		public void SwitchesRegisterAndRemoveTheAddIn()
		{
			// The add-in file goes to a settings folder of the test's own, not the user's.
			string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Temp, "config"));
			// The old value, even null, is put back in finally, so a failed check does not leave
			// later tests writing there.
			try { switchesRegisterAndRemoveTheAddIn(); }
			finally { Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config); }
		}

		void switchesRegisterAndRemoveTheAddIn()
		{
			// Resolved after the variable was changed, so it lies under Temp/config.
			string addInFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft/MSEnvShared/Addins/HealthAuditorVS2005.AddIn");
			// With this install location and an empty add-in value, /vs2005 is expected to write
			// that add-in's dll path under /opt/ca.
			SeedRegistry(Registry.LocalMachine, @"SOFTWARE\CYVETO\CYVETO Code Auditor", "InstallationLocation", "/opt/ca");
			SeedRegistry(Registry.LocalMachine, AddInKey, "CYVETO Code Auditor", null);
			SeedRegistry(Registry.LocalMachine, @"SOFTWARE\Microsoft\VisualStudio\8.0", "InstallDir", null);
			// Seeded as the string "1" so tear-down restores the key; the check below reads it
			// back as the number 1, showing the tool wrote it again as a number.
			SeedRegistry(Registry.CurrentUser, VS2003AddInKey, "LoadBehavior", "1");

			// With /s a successful run shows no dialog.
			Assert.That(run("/vs2005", "/s"), Is.Empty);
			StringAssert.Contains("<Assembly>" + Path.Combine(VSAddInRegistration.Common.AssemblyLocation(), "CYVETO.HealthAuditor.VS2005AddIn.dll") + "</Assembly>", File.ReadAllText(addInFile));
			// The add-in value is the dll's full path under the seeded install location.
			Assert.AreEqual("/opt/ca/CYVETO.CodeAuditor.VSAddIn.dll", GetValue(Registry.LocalMachine, AddInKey, "CYVETO Code Auditor"));

			// /u with /s removes both the add-in file and the value.
			Assert.That(run("/vs2005", "/u", "/s"), Is.Empty);
			Assert.IsFalse(File.Exists(addInFile));
			Assert.IsNull(GetValue(Registry.LocalMachine, AddInKey, "CYVETO Code Auditor"));

			// No IDE found: /auto reports success and installs nothing.
			Assert.That(run("/auto"), Is.EqualTo(new[] { "Health Auditor has been registered successfully." }));
			Assert.IsFalse(File.Exists(addInFile));

			// The 2003 add-in: RegAsm (the stand-in in Mono's runtime folder) registers its COM
			// class, and the IDE's key loads it at startup; /u with the IDE found removes both.
			Assert.That(run("/vs2003", "/s"), Is.Empty);
			Assert.AreEqual(1, GetValue(Registry.CurrentUser, VS2003AddInKey, "LoadBehavior"));
			Assert.AreEqual("CYVETO.HealthAuditor.VS2003AddIn.Connect", GetValue(Registry.ClassesRoot, @"CYVETOHealthAuditor.Connect", ""));
			StringAssert.EndsWith("/CYVETO.HealthAuditor.VS2003AddIn.dll", (string)GetValue(Registry.ClassesRoot, ClsidKey + @"\InprocServer32", "CodeBase"));
			// A devenv.exe in the seeded InstallDir makes the 2003 IDE count as found for the /u
			// run.
			File.WriteAllText(Path.Combine(Temp, "devenv.exe"), "");
			SeedRegistry(Registry.LocalMachine, @"SOFTWARE\Microsoft\VisualStudio\7.1", "InstallDir", Temp);
			Assert.That(run("/vs2003", "/u", "/s"), Is.Empty);
			// The whole key is gone, not just LoadBehavior.
			Assert.IsNull(Registry.CurrentUser.OpenSubKey(VS2003AddInKey));
			Assert.IsNull(Registry.ClassesRoot.OpenSubKey(ClsidKey));

			// /? shows the usage as a message, the first dialog's text.
			StringAssert.StartsWith("You may use this command line", run("/?")[0]);
			// The error quotes the switch lower-cased, /vs2008, although /VS2008 was passed.
			StringAssert.StartsWith("Syntax error: /vs2008 is an unknown argument.", run("/VS2008")[0]);
		}

		[Test]
		public void VS2003RemovalTakesTheComClassesAlsoWhereTheIdeIsGone()
		{
			// No install location, no 2003 IDE and no LoadBehavior value, so the runs below deal
			// with the COM registration.
			SeedRegistry(Registry.LocalMachine, @"SOFTWARE\CYVETO\CYVETO Code Auditor", "InstallationLocation", null);
			SeedRegistry(Registry.LocalMachine, @"SOFTWARE\Microsoft\VisualStudio\7.1", "InstallDir", null);
			SeedRegistry(Registry.CurrentUser, VS2003AddInKey, "LoadBehavior", null);

			// The COM class is registered even with no IDE found.
			Assert.That(run("/vs2003", "/s"), Is.Empty);
			StringAssert.EndsWith("/CYVETO.HealthAuditor.VS2003AddIn.dll", (string)GetValue(Registry.ClassesRoot, ClsidKey + @"\InprocServer32", "CodeBase"));

			// Removal with no IDE must still delete the class key and the ProgID key.
			Assert.That(run("/vs2003", "/u", "/s"), Is.Empty);
			Assert.IsNull(Registry.CurrentUser.OpenSubKey(VS2003AddInKey));
			Assert.IsNull(Registry.ClassesRoot.OpenSubKey(ClsidKey));
			Assert.IsNull(Registry.ClassesRoot.OpenSubKey("CYVETOHealthAuditor.Connect"));
		}
	}
}
