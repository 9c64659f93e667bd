/*
 * Links the companion checker add-in to this add-in by writing a machine-wide registry value that
 * holds the full path of the checker's dll. That path comes from the checker's own install
 * location value. Uninstall removes only that one value and leaves the key.
 */
using Microsoft.Win32;
using System.IO;

namespace CYVETO.HealthAuditor.VSAddInRegistration
{
	/// <summary>
	/// Integrate with CYVETO Code Auditor if it is installed.
	/// </summary>
	public sealed class CodeAuditor
	{
		static string healthAuditorRegistryPath = @"Software\CYVETO\CYVETO Health Auditor\Add-In";
		
		private CodeAuditor()
		{}

		#region Code Auditor Add-in

		/// <summary>
		/// Install Code Auditor add-in
		/// </summary>
		public static void InstallCodeAuditorAddIn()
		{
			string codeAuditorPath = getCodeAuditorPath();

			// An absent key or value yields an empty string, so nothing is written when the
			// checker is not installed.
			if (codeAuditorPath == string.Empty)
			{
				return;
			}

			RegistryKey healthAuditorKey = Registry.LocalMachine.OpenSubKey(healthAuditorRegistryPath, true);

			if (healthAuditorKey == null)
			{
				healthAuditorKey = Registry.LocalMachine.CreateSubKey(healthAuditorRegistryPath);
			}

			healthAuditorKey.SetValue("CYVETO Code Auditor", Path.Combine(codeAuditorPath, "CYVETO.CodeAuditor.VSAddIn.dll"));

			healthAuditorKey.Close();
		}

		/// <summary>
		/// Uninstall Code Auditor add-in
		/// </summary>
		public static void UninstallCodeAuditorAddIn()
		{
			RegistryKey healthAuditorKey = Registry.LocalMachine.OpenSubKey(healthAuditorRegistryPath, true);
			
			if (healthAuditorKey != null)
			{
				// Passing false makes a missing value no error, so uninstalling twice is harmless.
				healthAuditorKey.DeleteValue("CYVETO Code Auditor", false);
				healthAuditorKey.Close();
			}
		}
		#endregion

		#region Helper functions

		static string getCodeAuditorPath()
		{
			RegistryKey codeAuditorKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\CYVETO\CYVETO Code Auditor", false);

			if (codeAuditorKey != null)
			{
				try
				{
					return (string) codeAuditorKey.GetValue("InstallationLocation", string.Empty);
				}
				finally
				{
					codeAuditorKey.Close();
				}
			}

			return string.Empty;
		}

		#endregion
	}
}
