/*
 * Folders and files that Snippet Compiler keeps per user: the settings file, the syntax
 * highlighting definitions copied out of the language plug-ins, and the IntelliSense type cache.
 */
using System;
using System.IO;

namespace qualenex.SnippetCompiler.Configuration
{
	public class Paths
	{
		public static DirectoryInfo UserDirectory
		{
			get
			{
				string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				return new DirectoryInfo(Path.Combine(Path.Combine(path, "qualenex"), "SnippetCompiler"));
			}
		}

		public static FileInfo SettingsFile
		{
			get { return new FileInfo(Path.Combine(UserDirectory.FullName, "Settings.xml")); }
		}

		public static DirectoryInfo SyntaxHighlightingDirectory
		{
			get { return new DirectoryInfo(Path.Combine(UserDirectory.FullName, "SyntaxHighlighting")); }
		}

		public static DirectoryInfo IntelliSenseDirectory
		{
			get { return new DirectoryInfo(Path.Combine(UserDirectory.FullName, "IntelliSense")); }
		}
	}
}
