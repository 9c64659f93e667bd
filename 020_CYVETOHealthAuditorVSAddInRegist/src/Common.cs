/*
 * Holds state and checks shared by the other classes: the /u and /s flags that Startup sets before
 * any install or uninstall runs, IDE detection, the executable's folder and the message box title.
 */
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace CYVETO.HealthAuditor.VSAddInRegistration
{
	public sealed class Common
	{
		/// <summary>
		/// Flag to denote whether user has executed /u
		/// </summary>
		public static bool IsUnregister;
		/// <summary>
		/// Flag to denote whether user has executed /s
		/// </summary>
		public static bool IsSilentMode;

		private Common()
		{}

		/// <summary>
		/// Check if VS2003 is installed.
		/// </summary>
		public static bool IsVS2003Installed()
		{
			return checkVSIsInstalled(@"SOFTWARE\Microsoft\VisualStudio\7.1");
		}

		/// <summary>
		/// Check if VS2005 is installed.
		/// </summary>
		public static bool IsVS2005Installed()
		{
			return checkVSIsInstalled(@"SOFTWARE\Microsoft\VisualStudio\8.0");
		}

		/// <summary>
		/// Counts an IDE as installed only when the machine key has an InstallDir value and
		/// devenv.exe exists in that folder. The key alone is not enough.
		/// </summary>
		static bool checkVSIsInstalled(string vsSubKey)
		{
			using (RegistryKey keyVS = Registry.LocalMachine.OpenSubKey(vsSubKey))
			{

			if (keyVS != null && keyVS.GetValue("InstallDir") != null)
			{
				string fileVS = Path.Combine(keyVS.GetValue("InstallDir").ToString(), "devenv.exe");
				
				if (File.Exists(fileVS))
				{
					return true;
				}
			}

			}

			return false;
		}
		
		/// <summary>
		/// Get the folder location where this DLL is stored.
		/// </summary>
		public static string AssemblyLocation()
		{
			return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		}

		/// <summary>
		/// For message box title.
		/// </summary>
		public static string MessageBoxTitle
		{
			get
			{
				return Application.ProductName + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString(2);
			}
		}
	}
}
