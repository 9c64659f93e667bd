/*
 * Holds process-wide lookup state for code completion. An XML type cache nests type elements by
 * namespace segment, and the XML documentation files are keyed by assembly file name.
 * LoadTypeCache must run before GetChildItems, and LoadMethodInformation before GetXmlDocElement
 * can find anything. A documentation lookup builds the member ID string, checks a cache of earlier
 * results, and otherwise queries that assembly's documentation file.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using qualenex.SnippetCompiler.TypeCacheProxy;

namespace qualenex.SnippetCompiler.IntelliSense
{
	public class IntelliSenseUtil
	{
		/// <summary>
		/// Null until LoadTypeCache runs; GetChildItems dereferences it.
		/// </summary>
		private static XmlDocument _namespaceDom;
		/// <summary>
		/// Keyed by file name without extension, which GetXmlDocElement matches against the
		/// assembly's simple name.
		/// </summary>
		private static Hashtable _xmlDocs = new Hashtable();
		/// <summary>
		/// Maps member ID strings to the documentation elements already looked up.
		/// </summary>
		private static Hashtable _memberCache = new Hashtable();
		private static Settings _settings = Settings.Instance;

		public static void LoadTypeCache(bool forceCreate)
		{
			try 
			{
				_namespaceDom = new XmlDocument();
				_namespaceDom.XmlResolver = null;
				string typeCacheFile = Path.Combine(Application.StartupPath,  @"IntelliSense\TypeCache.xml");
				// The cache is rebuilt only when the file is missing or a rebuild is forced.
				if (!File.Exists(typeCacheFile) || forceCreate)
					TypeCacheProxy.TypeCacheProxy.CreateTypeCache(Settings.Instance.References, typeCacheFile);

				_namespaceDom.Load(typeCacheFile);
			} 
			catch(Exception ex) 
			{
				Util.ShowErrorMessageBox("Could not load the type cache:\n\n" +ex.Message);
			}
		}

		public static bool IsLoaded = false;
		public static void LoadMethodInformation()
		{
			string[] refs = Settings.Instance.References;

			StatusForm form = new StatusForm();
			// With n references the bar runs from 0 to n-1, matching the value set before each
			// file.
			form.Maximum = refs.Length - 1;
			form.Label = "Loading IntelliSense descriptions...";
			form.Show();
			Application.DoEvents();
			int count = 0;
			foreach(string file in refs)
			{
				form.Value = count++;
				string keyFile = Path.GetFileNameWithoutExtension(file);
				// Skips assemblies whose documentation an earlier call already loaded.
				if (!_xmlDocs.Contains(keyFile))
				{
					// Documentation is looked for beside the assembly, with the same name and an
					// .xml extension, e.g. System.dll with System.xml.
					string xmlDocFile = Path.ChangeExtension(file, "xml");
					if (File.Exists(xmlDocFile))
					{
						XmlDocument xmlDoc = new XmlDocument();
						xmlDoc.XmlResolver = null;
						xmlDoc.Load(xmlDocFile);
						_xmlDocs.Add(keyFile, xmlDoc);
					}
				}
			}			
			form.Close();
			IsLoaded = true;
			
		}

		public static XmlElement GetXmlDocElement(MethodBase mb)
		{
			StringBuilder sb = new StringBuilder();
			// Builds the documentation member ID, e.g. System.String.Substring(Int32) becomes
			// M:System.String.Substring(System.Int32). Parameterless members get no parentheses at
			// all.
			sb.Append("M:").Append(mb.DeclaringType.FullName).Append('.');

			if (mb is MethodInfo)
				sb.Append(mb.Name);
			else if (mb is ConstructorInfo)
				sb.Append("#ctor");

			ParameterInfo[] paramInfo = mb.GetParameters();
			if (paramInfo.Length > 0)
			{
				sb.Append("(");
				for(int i=0; i<paramInfo.Length; i++)
				{
					sb.Append(paramInfo[i].ParameterType.FullName);
					if (i < paramInfo.Length - 1)
						sb.Append(",");

				}
				sb.Append(")");
			}

			string key = sb.ToString();
			XmlElement el = (XmlElement) _memberCache[key];
			if (el != null)
				return el;
			
			// Uses the assembly's simple name, matching the keys LoadMethodInformation derived
			// from file names.
			XmlDocument xmlDoc = (XmlDocument) _xmlDocs[mb.DeclaringType.Assembly.GetName().Name];
			if (xmlDoc == null)
				return null;

			el = (XmlElement) xmlDoc.SelectSingleNode(string.Format("/doc/members/member[@name='{0}']", sb.ToString()));
			try
			{
				_memberCache.Add(key, el);
			}
			catch (Exception )
			{
				// Already in cache;
			}
			return el;
		}

		public static XmlNodeList GetChildItems(string @namespace, bool caseSensitive)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("/types");
			// Each dot-separated segment becomes one nested step, e.g. System.IO gives
			// /types/type[@name='System']/type[@name='IO'].
			foreach(string n in @namespace.Split('.'))
				sb.AppendFormat("/type[@name='{0}']", n);
			
			XmlElement el = (XmlElement) _namespaceDom.DocumentElement.SelectSingleNode(sb.ToString());
			// An unknown namespace yields null rather than an empty list.
			if (el == null)
				return null;

			return el.ChildNodes;
		}
	}
}
