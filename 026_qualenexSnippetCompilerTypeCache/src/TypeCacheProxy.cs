/*
 * Builds an XML cache of the public types in a set of assembly files. CreateTypeCache creates a
 * separate AppDomain, makes a TypeCacheProxy inside it and runs CreateTypeCachePrivate there, then
 * unloads the domain even if that call throws. The private method loads each assembly and nests
 * each public type under elements for the parts of its namespace. It then sorts the children of
 * every element it added by name and saves the document, showing a status form while it works.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Xml;
using System.Runtime.Remoting;

using System.Windows.Forms;

namespace qualenex.SnippetCompiler.TypeCacheProxy
{
	public class TypeCacheProxy: MarshalByRefObject
	{
		private class ItemNodeComparer: IComparer
		{
			public static readonly ItemNodeComparer Instance = new ItemNodeComparer();
			
			/// <summary>
			/// Orders nodes alphabetically by their "name" attribute, using the default comparer.
			/// </summary>
			public int Compare(object x, object y)
			{
				XmlElement itemNodeX = (XmlElement)x;
				XmlElement itemNodeY = (XmlElement)y;

				return Comparer.Default.Compare(itemNodeX.GetAttribute("name"), itemNodeY.GetAttribute("name"));
			}
		}

		public static void CreateTypeCache(string[] assemblyFilenames, string typeCacheFilename)
		{
			AppDomain domain = AppDomain.CreateDomain("TypeCacheProxyDomain");
			// The assemblies are loaded inside this domain, so unloading it afterwards releases
			// them.
			Assembly assembly = domain.Load("qualenex.SnippetCompiler.TypeCacheProxy"); 
			ObjectHandle handle = domain.CreateInstance (assembly.FullName, typeof(TypeCacheProxy).FullName);
			// Because the class derives from MarshalByRefObject, Unwrap returns a proxy, so the
			// call below executes inside the new domain.
			TypeCacheProxy proxy = (TypeCacheProxy)handle.Unwrap();
			try
			{
				proxy.CreateTypeCachePrivate(assemblyFilenames, typeCacheFilename);
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}
		
		private void CreateTypeCachePrivate(string[] assemblyFilenames, string typeCacheFilename)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<types/>");
			
			ArrayList addedNodes = new ArrayList();
			// Every element created below is also recorded here, and only these elements have
			// their children sorted later.
			addedNodes.Add(doc.DocumentElement);
			
			StatusForm form = new StatusForm();
			form.Label = "Creating type cache...";
			// Value runs from 0 for the first file to Length-1 for the last, so three files give
			// 0, 1 and 2.
			form.Maximum = assemblyFilenames.Length - 1;
			form.Show();
			System.Windows.Forms.Application.DoEvents();
			
			int prg = 0;
			
			foreach (string fn in assemblyFilenames)
			{
				form.Value = prg++;
				
				try
				{
					Assembly assembly = Assembly.LoadFrom(fn);
					Type[] assemblyTypes;
            		
            		try {
						assemblyTypes = assembly.GetTypes();
					}
					catch (ReflectionTypeLoadException ex) {
						// Types that could not load appear as null in ex.Types and are skipped
						// below.
						assemblyTypes = ex.Types;
					}
					
					foreach (Type t in assemblyTypes)
					{
						if (t == null) 
							continue;
							
						if (!t.IsPublic)
							continue;
							
						if (t.Namespace != null)
						{
							// For "System.Collections", this finds or creates System, then
							// Collections beneath it, each marked as a namespace with a lowercase
							// lname. Types with no namespace are not added.
							string[] parts = t.Namespace.Split('.');
							XmlElement node = doc.DocumentElement;
							XmlElement cnode = null;
							
							for (int i = 0; i < parts.Length; i++)
							{
								cnode = (XmlElement)node.SelectSingleNode(string.Format("type[@name='{0}']", parts[i]));
								if (cnode == null)
								{
									cnode = (XmlElement)node.AppendChild(doc.CreateElement("type"));
									addedNodes.Add(cnode);
									
									cnode.SetAttribute("name", parts[i]);
									cnode.SetAttribute("lname", parts[i].ToLower());
									cnode.SetAttribute("type", "namespace");
								}
								node = cnode;
							}
							
							XmlElement tnode = (XmlElement)cnode.AppendChild(doc.CreateElement("type"));
							tnode.SetAttribute("name", t.Name);
							addedNodes.Add(tnode);
							
							string tt;
							
							// Enums are value types, so they must be tested before IsValueType.
							if (t.IsClass)
								tt = "class";
							else if (t.IsEnum)
								tt = "enum";
							else if (t.IsValueType)
								tt = "value";
							else if (t.IsInterface)
								tt = "interface";
							else
								tt = "value";
							
							tnode.SetAttribute("type", tt);
						}
					}
				}
				catch (Exception)
				{
					/* ignore */
				}
			}
			
			foreach (XmlElement tnode in addedNodes)
			{
				// Sort nodes
				
				ArrayList nodes = new ArrayList(tnode.ChildNodes.Count);
				// The children are copied into a list first, then removed and re-appended in
				// sorted order.
				foreach (XmlNode n in tnode.ChildNodes)
					nodes.Add(n);
					
				nodes.Sort(ItemNodeComparer.Instance);
				
				foreach (XmlNode n in nodes)
					tnode.RemoveChild(n);
				
				foreach (XmlNode n in nodes)
					tnode.AppendChild(n);
			}
			
			// Write to file
			
			try
			{
				string dir = Path.GetDirectoryName(typeCacheFilename);
				// A bare filename has no directory part, so it is saved relative to the current
				// directory.
				if (dir != null && dir.Length > 0 && !Directory.Exists(dir))
					Directory.CreateDirectory(dir);
					
				doc.Save(typeCacheFilename);
			}
			catch (Exception ex)
			{
				// Save errors are shown in a dialog instead of being thrown, so CreateTypeCache
				// still returns normally.
				MessageBox.Show("An error occurred while saving the type cache:\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			form.Close();
			// Lets the closed window go away before its domain is unloaded (Mono keeps it on
			// screen otherwise).
			System.Windows.Forms.Application.DoEvents();
		}
	}
}
