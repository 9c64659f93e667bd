/*
 * Builds the process-wide list of audit providers and lets each one produce project files.
 * LoadDlls first adds every provider class found in assemblies whose paths are registry values. It
 * then adds FxCopAuditProvider and NUnitAuditProvider when their tools are detected. All additions
 * go through addAuditProvider, which keeps the first provider of each name. RefreshDlls clears the
 * list and reloads, and CreateProjectFiles walks the list in that order.
 */
using System;
using System.Collections;
using System.Reflection;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using CYVETO.HealthAuditor.Common;
using CYVETO.HealthAuditor.FxCopVSAddIn;
using CYVETO.HealthAuditor.NUnitVSAddIn;
using System.Collections.Specialized;
using Microsoft.Win32;
using System.IO;

namespace CYVETO.HealthAuditor.Business
{
	/// <summary>
	/// HealthAuditor Business layer class that deals with AuditProviders
	/// </summary>
	public sealed class AuditProviderHelper
	{
		#region Static Variables
		/// <summary>
		/// Stores the AuditProviders that have been loaded
		/// </summary>
		public static IAuditProvider[] AuditProviders = new IAuditProvider[]{};
		#endregion

		private AuditProviderHelper(){}

		#region Load functions
		/// <summary>
		/// Go through the dll in the assemblies folder
		/// and load the dlls that conforms to IAuditProvider.
		/// </summary>
		public static void LoadDlls()
		{
			#region Load the reference that does not require reference to them
			// Null means the registry key is missing or unreadable, leaving only the built-in
			// providers to load.
			string[] dlls = getDLLsPathFromRegistry();

			if (dlls != null)
			{
				for (int index = 0; index <= dlls.Length - 1 ; index++)
				{					
					// IndexOf searching from index returns index itself, so the test passes only
					// when LastIndexOf finds no later copy. For {a, b, a}, index 0 is skipped and
					// index 2 loads. File.Exists also drops missing or null paths.
					string target = dlls[index];
					// ignore the dll if there is already an instance with the same name existing on the stored list
					if (Array.IndexOf(dlls, target, index) == Array.LastIndexOf(dlls, target)
						&& File.Exists(target))
					{
						validateAndAddDll(target);
					}
				}
			}
			#endregion

			#region Dll that need to be loaded
			// check if FxCop is installed
			//If so, load the internal defined FxCopAudiprovider
			FxCopAuditProvider fap = new FxCopAuditProvider();
			// Built-ins come after registry assemblies, so a plug-in with the same
			// AuditProviderName takes a built-in's place. The instance used for this check is
			// discarded, and loadFxCop creates another.
			if (fap.IsFxCopInstalled())
			{
				loadFxCop();
			}

			// check if NUnit is installed
			// If so, load the internal defined NUnit
			NUnitAuditProvider nac = new NUnitAuditProvider();
			if(nac.IsNUnitInstalled())
			{
				loadNUnit();
			}
			#endregion
		}

		/// <summary>
		/// One assembly may contribute several providers, one per type implementing IAuditProvider.
		/// The six caught exception kinds only show a message, so LoadDlls goes on with the next
		/// path.
		/// </summary>
		private static void validateAndAddDll(string dllPath)
		{ 
			try
			{
				// Load the dll file.
				Assembly assembly = Assembly.LoadFrom(dllPath);

				// Go through all the types in this assembly and check which one confroms to IAuditProvider.
				Type iface = typeof(IAuditProvider);
				Type[] types = assembly.GetTypes();


				//Once checked, create an instance.
				foreach (Type type in types)
				{
					// GetInterfaces includes interfaces inherited from base types, so subclasses
					// of a provider also match.
					if (!type.IsAbstract && Array.IndexOf(type.GetInterfaces(), iface) >= 0)
					{
						// CreateInstance by full name uses the type's public parameterless
						// constructor.
						IAuditProvider ap = (IAuditProvider)assembly.CreateInstance(type.FullName);
						addAuditProvider(ap);
					}
				}
			}
			catch (BadImageFormatException ex)
			{
				Common.ShowErrorMessage(dllPath + " could not be loaded.\n\n" + ex.ToString());
			}
			catch (System.Security.SecurityException ex)
			{
				Common.ShowErrorMessage(dllPath + " could not be loaded.\n\n" + ex.ToString());
			}
			catch (System.IO.FileLoadException ex)
			{
				Common.ShowErrorMessage(dllPath + " could not be loaded.\n\n" + ex.ToString());
			}
			catch (System.Reflection.ReflectionTypeLoadException ex)
			{
				Common.ShowErrorMessage(dllPath + " could not be loaded.\n\n" + ex.ToString());
			}
			catch (MissingMethodException ex)
			{
				Common.ShowErrorMessage(dllPath + " could not be loaded.\n\n" + ex.ToString());
			}
			catch (TargetInvocationException ex)
			{
				Common.ShowErrorMessage(dllPath + " could not be loaded.\n\n" + ex.ToString());
			}
		}

		public static void RefreshDlls()
		{
			// Replacing the array before loading drops providers whose registry entries were
			// removed; assemblies already loaded stay in the application domain.
			AuditProviders = new IAuditProvider[] {};
			LoadDlls();
		}

		// Loads the built in FXCop, called only if FxCop is installed
		private static void loadFxCop()
		{
			IAuditProvider ap = new FxCopAuditProvider();
			addAuditProvider(ap);
		}

		// Loads the built in NUnit, called only if NUnit is installed
		private static void loadNUnit()
		{
			IAuditProvider ap = new NUnitAuditProvider();
			addAuditProvider(ap);
		}

		// Adds the auditprovider into the AuditProviders list
		private static void addAuditProvider(IAuditProvider ap)
		{
			// Names are compared ordinally and case-sensitively, and the first provider of a name
			// wins.
			foreach(IAuditProvider _ap in AuditProviders)
			{
				if(ap.AuditProviderName == _ap.AuditProviderName)
					return;
			}
			
			// The array is replaced rather than changed in place, so holders of the old reference
			// keep the old list. Adding to two providers builds a three-element copy with the new
			// one at index 2.
			IAuditProvider[] aps = new IAuditProvider[AuditProviders.Length+1];
			System.Array.Copy(AuditProviders, aps, AuditProviders.Length);
			aps[aps.Length-1] = ap;

			AuditProviders = aps;
		}
		#endregion

		#region Registry Related
		private static string[] getDLLsPathFromRegistry()
		{			
			Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine;
			// Every value under this key, whatever its name, is treated as a DLL path.
			Microsoft.Win32.RegistryKey param_key = registryKey.OpenSubKey(@"SOFTWARE\CYVETO\CYVETO Health Auditor\Add-In");

			if (param_key == null) return null;

			try
			{
				string[] valueNames = param_key.GetValueNames();
				string[] dlls = new string[valueNames.Length];

				for (int index = 0; index <= (valueNames.Length - 1); index++)
				{
					// Values are cast straight to string, so each registry value must be a string
					// type.
					dlls[index] = (string)param_key.GetValue(valueNames[index]);
				}

				return dlls;
			}
			catch (ObjectDisposedException ex)
			{
				Common.ShowErrorMessage(ex);
			}
			catch(System.Security.SecurityException ex)
			{
				Common.ShowErrorMessage(ex);
			}
			finally
			{
				param_key.Close();
			}

			return null;
		}
		#endregion

		/// <summary>
		/// Allow all AuditProvider to generate their own project file. Used by importing function.
		/// </summary>
		public static string[] CreateProjectFiles(string path, Project[] projects)
		{
			// Collects ProjectName for each provider whose CreateProjectFile returned true, in
			// AuditProviders order.
			ArrayList audits = new ArrayList();
			StringDictionary optionsDictionary;

			foreach(IAuditProvider ap in AuditProviders)
			{
				// Each provider has its own try, so one failure does not stop the others.
				try
				{
					optionsDictionary = Common.GetAllOptionsItems(ap);
					// Providers with null options are skipped silently.
					if(optionsDictionary != null)
					{
						if (ap.CreateProjectFile(optionsDictionary, projects, path))
						{
							audits.Add(ap.ProjectName);
						}
					}
				}
				catch(Exception ex)
				{
					// When the Common check passes, the user sees only the provider name and the
					// exception is published through ExceptionManager; otherwise the exception
					// itself is shown.
					if(Common.IsCYVETOAuditProvider(ap))
					{
						Common.ShowAuditProviderErrorMessage(ap.AuditProviderName);
						ExceptionManager.Publish(ex);
					}
					else
					{
						Common.ShowAuditProviderErrorMessage(ap.AuditProviderName, ex);
					}
				}
			}

			// Returns an empty array when no provider created a file.
			return (string[])audits.ToArray(typeof(string));
		}
	}
}
