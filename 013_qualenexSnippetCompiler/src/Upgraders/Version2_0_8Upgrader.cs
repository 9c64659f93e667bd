/*
 * Upgrade step for version 2.0.8 in a chain of upgraders: it deletes CSharp.xml from the syntax
 * highlighting folder and ignores any error while doing so.
 */
using System;

using qualenex.SnippetCompiler.Configuration;

namespace qualenex.SnippetCompiler.Upgraders
{
	internal class Version2_0_8Upgrader : Upgrader
	{
		public Version2_0_8Upgrader(Upgrader next) : base(next)
		{
		}

		protected override void PerformUpgrade()
		{
			// Delete CSharp.xml

			string filename = System.IO.Path.Combine(Paths.SyntaxHighlightingDirectory.FullName, "CSharp.xml");

			try
			{
				System.IO.File.Delete(filename);
			}
			catch
			{
			}
		}

		public override Version Version
		{
			get
			{
				return new Version(2, 0, 8);
			}
		}
	}
}
