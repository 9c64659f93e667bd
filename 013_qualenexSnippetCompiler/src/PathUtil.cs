/*
 * Locates a named file and collects the DLLs that may be offered as references. The reference
 * folders come from the AssemblyFolders registry subkeys, where each subkey's default value names
 * a folder, plus the framework folder matching the running runtime. GetReferencesAssemblies
 * gathers every *.dll from those folders without descending into subfolders. GetFirstFile is
 * separate and searches a caller-given list of folders in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace qualenex.SnippetCompiler
{
	/// <summary>
	/// Utility class for finding file names
	/// </summary>
	class PathUtil
	{
		/// <summary>
		/// Returns the first found file 
		/// </summary>
		/// <param name="fileName">Filename</param>
		/// <param name="paths">List of directories to search</param>
		public static FileInfo GetFirstFile(string fileName, params DirectoryInfo[] paths)
		{
			// Folders are tried in the given order, so an earlier folder wins when several hold
			// the file; missing folders are skipped, and null is returned when none match.
			foreach (DirectoryInfo dir in paths)
			{
				if (dir.Exists)
				{
					// GetFiles treats fileName as a search pattern, and any match returns the path
					// built from the folder and that name.
					if(dir.GetFiles(fileName).Length > 0)
						return new FileInfo(Path.Combine(dir.FullName, fileName));
				}
			}
			return null;
		}
	
		
	#region GetReferencedAssemblies Methods
		/// <summary>
		/// Returns all assemblies 
		/// </summary>
		public static FileInfo[] GetReferencesAssemblies()
		{
			ArrayList files = new ArrayList();
			foreach(DirectoryInfo dir in GetReferencesDirectories())
			{
				// Passing false keeps the search to the top level of each folder.
				GetFiles(dir,files,false);
			}
			return (FileInfo[])files.ToArray(typeof(FileInfo));
		}
		
		private static void GetFiles(DirectoryInfo dir,ArrayList files,bool recurse)
		{
			// A folder that does not exist contributes nothing instead of throwing.
			if(!Directory.Exists(dir.FullName))
			{
				return;
			}
			FileInfo[] searchfiles = dir.GetFiles("*.dll");
			foreach(FileInfo info in searchfiles)
			{
				files.Add(info);
			}
			if(recurse)
			{
				DirectoryInfo[] dirs = dir.GetDirectories();
				foreach(DirectoryInfo info in dirs)
				{
					GetFiles(info,files,true);
				}
			}			
		}
		/// <summary>
		/// Returns a list of directories where references can contain
		/// </summary>
		public static DirectoryInfo[] GetReferencesDirectories()
		{
			// OpenSubKey returns null when the key is absent, and then only the framework folder
			// is returned.
			RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"software\microsoft\.NETFramework\AssemblyFolders");
			ArrayList searchDirs = new ArrayList();
			ArrayList searchPaths = new ArrayList();
			if (rk != null)
			{
				using (rk)
				foreach (string name in rk.GetSubKeyNames())
				{
					RegistryKey subkey = rk.OpenSubKey(name);
					// GetValue(null) reads the subkey's default (unnamed) value.
					string path;
					using (subkey)
						path = (string) subkey.GetValue(null);
					// Duplicates are dropped by exact string comparison, so one folder spelled two
					// different ways is listed twice.
					if (path != null && !searchPaths.Contains(path) && !string.IsNullOrEmpty(path))
					{
						searchPaths.Add(path);
						searchDirs.Add(new DirectoryInfo(path));
					}
				}
			}
			// The framework folder is always appended last, even if it does not exist; GetFiles
			// later skips it in that case.
			searchDirs.Add(GetFrameworkDirectory());
			return (DirectoryInfo[]) searchDirs.ToArray(typeof(DirectoryInfo));
		}
		/// <summary>
		/// Returns the .net framework directory on the current computer
		/// </summary>
		/// <returns></returns>
		public static DirectoryInfo GetFrameworkDirectory()
		{
			string windir = Environment.GetEnvironmentVariable("windir");
			// Without %windir% (Mono on Unix) the running runtime's own folder holds the framework.
			if (windir == null)
			{
				return new DirectoryInfo(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory());
			}
			windir = Path.Combine(windir, @"Microsoft.NET\Framework");
			Version version = Environment.Version;
			// For example, a runtime version of 4.0.30319.42000 yields the folder name v4.0.30319,
			// because the revision number is left out.
			string dotnetver = string.Format("v{0}.{1}.{2}", version.Major, version.Minor, version.Build);
			return new DirectoryInfo(Path.Combine(windir, dotnetver));
		}
	#endregion
	}
}
