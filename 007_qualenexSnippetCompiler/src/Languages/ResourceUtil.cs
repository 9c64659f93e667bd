/*
 * Opens embedded template and syntax-highlighting resources by building a fixed resource name and
 * asking each loaded assembly in turn.
 */
using System;
using System.IO;
using System.Reflection;

namespace qualenex.SnippetCompiler.Languages
{
	public class ResourceUtil
	{
		public static Stream GetTemplateStream(string name)
		{
			return GetStream("Templates", name);
		}

		public static Stream GetSyntaxStream(string name)
		{
			return GetStream("SyntaxHighlighting", name);
		}

		private static Stream GetStream(string directory, string name)
		{
			// Asking for the template CSharp.xml looks for
			// qualenex.SnippetCompiler.Languages.Resources.Templates.CSharp.xml.
			string resourceName = string.Format("qualenex.SnippetCompiler.Languages.Resources.{0}.{1}", directory, name);
			
			Stream stream = null;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				// Assemblies made at run time (e.g. by XmlSerializer) hold no resources and throw
				// when asked for one.
				if (assembly.IsDynamic)
					continue;

				stream = assembly.GetManifestResourceStream(resourceName);

				// The first assembly that has the resource wins; if none has it, or its assembly
				// is not loaded yet, null is returned.
				if (stream != null)
					break;
			}

			return stream;
		}
	}
}
