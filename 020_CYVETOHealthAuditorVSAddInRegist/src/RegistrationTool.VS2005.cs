/*
 * Registers the add-in for the 2005 IDE by writing an .AddIn XML file, built from an embedded
 * template, into the user's shared add-ins folder. Uninstall removes that file. Both paths also
 * add or remove the companion checker link and always return true, so failures surface only as
 * exceptions.
 */
using System.IO;
using System.Reflection;

namespace CYVETO.HealthAuditor.VSAddInRegistration
{
	/// <summary>
	/// For Registering for Visual Studio 2005
	/// </summary>
	public class VS2005
	{
		static string addInXmlFileName = "HealthAuditorVS2005.AddIn";

		private VS2005()
		{}

		/// <summary>
		/// Register for Visual Studio 2005.
		/// </summary>
		public static bool Install()
		{
			// Always register regardless of whether VS is installed or not
			// we may deploy machine in a different location where VS is not installed.
			registerVSAddIn();
		
			// Code Auditor might not be installed, but add it just in case it's included later.
			CodeAuditor.InstallCodeAuditorAddIn();

			return true;
		}

		/// <summary>
		/// Unregister for Visual Studio 2005
		/// </summary>
		public static bool Uninstall()
		{
			unregisterVSAddIn();
			CodeAuditor.UninstallCodeAuditorAddIn();

			return true;
		}

		/// <summary>
		/// Register the Visual Studio 2005 add-in with Visual Studio 2005
		/// </summary>
		static void registerVSAddIn() 
		{
			const string addInDllFileName = "CYVETO.HealthAuditor.VS2005AddIn.dll";
			// The bare dll name in the template is replaced with its full path beside this
			// executable, so the IDE finds the add-in wherever it was installed.
			string addInXml = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("CYVETO.HealthAuditor.VSAddInRegistration.VS2005." + addInXmlFileName)).ReadToEnd().Replace(addInDllFileName, Path.Combine(Common.AssemblyLocation(), addInDllFileName));
			// File.CreateText writes UTF-8, so the XML declaration is changed to match the bytes
			// actually written.
			addInXml = addInXml.Replace("UTF-16", "UTF-8");

			if (!Directory.Exists(vs2005AddInFolder()))
			{
				Directory.CreateDirectory(vs2005AddInFolder());
			}

			StreamWriter outWriter = File.CreateText(Path.Combine(vs2005AddInFolder(), addInXmlFileName));
			outWriter.Write(addInXml);
			outWriter.Close();
		}

		/// <summary>
		/// Unregister the .net add-in with Visual Studio 2005
		/// </summary>
		static void unregisterVSAddIn()
		{
			string addInXmlPath = Path.Combine(vs2005AddInFolder(), addInXmlFileName);
			
			if (File.Exists(addInXmlPath))
				File.Delete(addInXmlPath);
		}

		static string vs2005AddInFolder()
		{
			// Uses the current user's roaming application data, so registration is per user.
			return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), @"Microsoft\MSEnvShared\Addins");
		}
	}
}
