/*
 * Registers the add-in for the 2003 IDE in two layers. RegAsm records the add-in assembly as a COM
 * class by codebase, and a per-user key under the 7.1 AddIns path tells the IDE to load it.
 * Install and Uninstall run these steps in turn, then add or remove the companion checker link.
 * They return only the RegAsm outcome. Before registering, codebase subkeys newer than the
 * assembly being installed are pruned from the COM class key.
 */
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace CYVETO.HealthAuditor.VSAddInRegistration
{
	/// <summary>
	/// For registering for Visual Studio 2003
	/// </summary>
	public sealed class VS2003
	{
		/// <summary>
		/// COM class id under CLSID whose InprocServer32 subkeys deleteHigherVersionCodeBase
		/// prunes.
		/// </summary>
		static string assemblyGuid = "256F1608-D7D9-435F-8807-34DBB1234BB9";
		static string assemblyFileName = "CYVETO.HealthAuditor.VS2003AddIn.dll";

		/// <summary>
		/// The Add-in registration file path
		/// </summary>
		static string vsAddInRegistryPath = @"Software\Microsoft\VisualStudio\7.1\AddIns\CYVETOHealthAuditor.Connect";

		private VS2003()
		{}

		/// <summary>
		/// Register for Visual Studio 2003.
		/// </summary>
		public static bool Install()
		{
			bool isSuccess = true;

			// Always register regardless of whether VS is installed or not
			// we may deploy machine in a different location where VS is not installed.
			isSuccess = registerAddInDll();
			// The add-in key is written whatever RegAsm returned, and only RegAsm's result reaches
			// the caller.
			registerVSAddIn();

			// Code Auditor might not be installed, but add it just in case it's included later.
			CodeAuditor.InstallCodeAuditorAddIn();
			
			return isSuccess;
		}

		/// <summary>
		/// Unregister for Visual Studio 2003
		/// </summary>
		public static bool Uninstall()
		{
			bool isSuccess = true;

			// RegAsm /u runs whether or not the IDE is detected, matching Install, which
			// always registers.
			isSuccess = unregisterAddInDll();

			unregisterVSAddIn();

			CodeAuditor.UninstallCodeAuditorAddIn();
			return isSuccess;
		}

		/// <summary>
		/// Register the Visual Studio .NET add-in with Visual Studio .NET
		/// </summary>
		static void registerVSAddIn() 
		{
			RegistryKey addInKey = Registry.CurrentUser.OpenSubKey(vsAddInRegistryPath, true);

			if (addInKey == null)
			{
				addInKey = Registry.CurrentUser.CreateSubKey(vsAddInRegistryPath);
			}

			// LoadBehavior 1 has the IDE load the add-in at startup. SetValue with an int writes a
			// DWORD value.
			addInKey.SetValue("CommandLineSafe",0);
			addInKey.SetValue("CommandPreload", 0);
			addInKey.SetValue("Description", "CYVETO Health Auditor for Visual Studio .NET 2003");
			addInKey.SetValue("FriendlyName", "CYVETO Health Auditor");
			addInKey.SetValue("LoadBehavior", 1);

			addInKey.Close();
		}

		/// <summary>
		/// Unregister the Visual Studio .NET add-in with Visual Studio .NET
		/// </summary>
		static void unregisterVSAddIn()
		{
			RegistryKey addInKey = Registry.CurrentUser.OpenSubKey(vsAddInRegistryPath, true);

			// Only delete the key if it exists
			if (addInKey != null)
			{
				// The sub key name is hard-coded only sub-key is deleted
				Registry.CurrentUser.DeleteSubKey(vsAddInRegistryPath);
				addInKey.Close();
			}
		}
        
		/// <summary>
		/// Register the addin dll file
		/// </summary>
		static bool registerAddInDll()
		{
			deleteHigherVersionCodeBase();

			// The path is quoted so a folder with spaces stays one argument. /codebase records the
			// file location, so the assembly need not be in the global assembly cache.
			return RunRegAsm("\"" + assemblyPath() + "\" /codebase", true);
		}

		/// <summary>
		/// Unregister the addin dll file
		/// </summary>
		static bool unregisterAddInDll()
		{
			return RunRegAsm("\"" + assemblyPath() + "\" /u", false);			
		}

		static bool RunRegAsm(string args, bool register)
		{
			// /silent is appended to every call so RegAsm prints nothing, and failures surface
			// only through the exit code.
			args += " /silent";

			Process process = new System.Diagnostics.Process();

			// RegAsm is taken from the directory of the runtime this process runs on, so the
			// registration targets that runtime.
			process.StartInfo.FileName = Path.Combine(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory(), "RegAsm.exe");

			process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			process.StartInfo.Arguments = args;
			process.StartInfo.CreateNoWindow = true;
			process.Start();
			// Blocks until RegAsm ends, since the exit code can only be read after that.
			process.WaitForExit();
			int exitCode = process.ExitCode;
			process.Dispose();
				
			if (exitCode == 0)
			{
				return true;
			}
			else
			{
				// The register flag only picks the wording of the error box. The box shows in silent
				// mode too, as silent mode hides only success messages (see Startup).
				if (register)
				{
					MessageBox.Show("An error has occurred when registering Health Auditor for Visual Studio .NET 2003.", Common.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show("An error has occurred when unregistering Health Auditor for Visual Studio .NET 2003.", Common.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				return false;
			}
		}

		/// <summary>
		/// Browse for CLSID key in registry and delete 
		/// the one which has higher version than the current one
		/// </summary>
		static void deleteHigherVersionCodeBase()
		{
			// The current version comes from the file's ProductVersion string. System.Version
			// throws if that string is not two to four numeric parts, and the exception reaches
			// Startup.
			string version = FileVersionInfo.GetVersionInfo(assemblyPath()).ProductVersion;
			System.Version currentVersion = new System.Version(version);

			// The following pattern match the registry value such as 6.99.0123.45678
			string pattern = @"^\d+\.\d{2}\.\d{4}\.\d{5}$";

			// Opened writable so subkeys can be deleted. A missing key skips the pruning entirely.
			RegistryKey assemblyGuidKey = Registry.ClassesRoot.OpenSubKey(@"CLSID\{" + assemblyGuid + "}\\InprocServer32", true);

			if (assemblyGuidKey != null)
			{
				foreach (string subKeyVersion in assemblyGuidKey.GetSubKeyNames())
				{
					// Perform pattern matching to see whether value is a Code Base version value
					if (Regex.Match(subKeyVersion, pattern).Success)
					{
						// A name like 6.99.0123.45678 parses to 6.99.123.45678. When installing
						// 6.50.0001.00002, that entry compares greater and is deleted, while
						// 6.10.0001.00001 would stay.
						System.Version codeBaseVersion = new System.Version(subKeyVersion);

						// Delete the codebase that is higher version than the version we're installing
						// otherwise it will force the HA with lower version to be loaded.
						if (codeBaseVersion > currentVersion)
						{
							assemblyGuidKey.DeleteSubKey(subKeyVersion);
						}
					}
					else
					{
						assemblyGuidKey.DeleteSubKey(subKeyVersion);
					}
				}
				assemblyGuidKey.Close();
			}
		}

		static string assemblyPath()
		{
			// The add-in dll is expected in the same folder as this executable.
			return Path.Combine(Common.AssemblyLocation(), assemblyFileName);
		}	
	}
}
