/*
 * Reloads the user's saved assembly references at startup. Each saved path is looked up by file
 * name, first in its saved directory and then in the reference directories from PathUtil, and the
 * first match is loaded with Assembly.LoadFrom. A reference that is not found or fails to load
 * gets a warning box and is removed from the settings collection after the scan.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler
{
	/// <summary>
	/// Used to manage assembly loading
	/// </summary>
	class AssemblyManager
	{
		public static void LoadReferences()
		{
			ReferencesCollection references = ServiceManager.Settings.References;

			// Failed entries are collected here and removed only after the loop, so the references
			// collection is not changed while it is being enumerated.
			ArrayList toRemove = new ArrayList();

			foreach(string fileName in references)
			{
				FileInfo referenceFile = new FileInfo(fileName);

				ArrayList searchDirs = new ArrayList(PathUtil.GetReferencesDirectories());
				// Putting the saved directory at index 0 makes it win. For example, if Foo.dll was
				// saved with a directory that still contains it, that copy loads, and the
				// reference directories are searched only when it is gone.
				searchDirs.Insert(0, referenceFile.Directory);

				FileInfo requestedAssembly = PathUtil.GetFirstFile(referenceFile.Name, (DirectoryInfo[])searchDirs.ToArray(typeof(DirectoryInfo)));

				// Null means no search directory held a file of that name.
				if(requestedAssembly != null)
				{
					try
					{
						Assembly.LoadFrom(requestedAssembly.FullName);
					}
					catch(Exception ex)
					{
						System.Windows.Forms.MessageBox.Show(string.Format("There was an error while loading the assembly '{0}'. It will be removed.\n\n{1}", requestedAssembly.FullName, ex.Message), "Invalid Reference", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
						// The original saved string is queued, not the resolved path, because that
						// is the key stored in the settings.
						toRemove.Add(fileName);
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(string.Format("The referenced file '{0}' no longer exists and will be removed from your References.", referenceFile.Name), "Invalid Reference", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					toRemove.Add(fileName);
				}
			}

			foreach(string fileName in toRemove)
				references.Remove(fileName);
		}
	}
}
