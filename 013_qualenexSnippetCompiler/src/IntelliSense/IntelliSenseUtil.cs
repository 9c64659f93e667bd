/*
 * Keeps the static data behind code completion: an XML type cache of namespaces and types, and the
 * XML documentation files found beside the referenced assemblies. LoadTypeCache builds or reads
 * the type cache into one shared document, which GetNamespaceItems then walks with XPath, so it
 * has to run first. LoadMethodInformation reads each reference's documentation file into a table
 * keyed by file name. GetXmlDocElement builds a member key from reflection data, looks it up in
 * that table and caches each element it finds.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.Services;
using qualenex.SnippetCompiler.TypeCacheProxy;

namespace qualenex.SnippetCompiler.IntelliSense
{
    internal class IntelliSenseUtil
    {
        public IntelliSenseUtil()
        {
        }

        #region Member Variables

        /// <summary>
        /// Set only at the end of LoadMethodInformation, and set even when no documentation file
        /// was found.
        /// </summary>
        public static bool IsLoaded = false;

        /// <summary>
        /// Documentation documents keyed by assembly file name without extension; GetXmlDocElement
        /// matches this key against the assembly's simple name.
        /// </summary>
        private static Hashtable _xmlDocs = new Hashtable();
        /// <summary>
        /// Holds found member elements only, so a key with no match is queried again on every call.
        /// </summary>
        private static Hashtable _memberCache = new Hashtable();
        private static XmlDocument _namespaceDom;

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the type cache or creates it if it does not exist.
        /// </summary>
        public static void LoadTypeCache(bool forceCreate)
        {
            try
            {
                _namespaceDom = new XmlDocument();

                string filename = Path.Combine(Paths.IntelliSenseDirectory.FullName, "TypeCache.xml");
                // The cache is rebuilt from the configured references when the file is missing or
                // the caller forces it, and in both cases it is then loaded from disk.
                if (!File.Exists(filename) || forceCreate)
                {
                    TypeCacheProxy.TypeCacheProxy.CreateTypeCache(ServiceManager.Settings.References.ToStringArray(), filename);
                }

                _namespaceDom.Load(filename);
            }
            catch (Exception ex)
            {
                // Any failure in building or loading is shown in a message box and not rethrown.
                Util.ShowErrorMessageBox("Could not load the type cache:\n\n" + ex.Message);
            }
        }

        public static void LoadMethodInformation()
        {
            ICollection references = ServiceManager.Settings.References;

            StatusForm statusForm = new StatusForm();
            // With three references the bar runs from 0 to 2, which matches the values that count
            // takes in the loop.
            statusForm.Maximum = (references.Count == 0) ? 0 : references.Count - 1;
            statusForm.Label = "Loading IntelliSense descriptions...";
            statusForm.Show();
            Application.DoEvents();

            int count = 0;

            foreach (string filename in references)
            {
                statusForm.Value = count++;

                string fileWithoutExt = Path.GetFileNameWithoutExtension(filename);
                // A base name already in the table is skipped, so repeated calls and same-named
                // assemblies from different folders add nothing.
                if (_xmlDocs.Contains(fileWithoutExt)) continue;

                // The documentation file is looked for next to the assembly, with the same name
                // and an .xml extension; a missing file is passed over.
                string p = Path.ChangeExtension(filename, "xml");

                if (File.Exists(p))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(p);

                    _xmlDocs.Add(fileWithoutExt, xmlDoc);
                }
            }

            statusForm.Close();

            IsLoaded = true;
        }

        public static XmlElement GetXmlDocElement(MethodBase mb)
        {
            StringBuilder sb = new StringBuilder();

            // For String.Foo(int, string) the key becomes
            // M:System.String.Foo(System.Int32,System.String); a constructor with no parameters
            // gives M:T.#ctor with no parentheses.
            sb.Append("M:").Append(mb.DeclaringType.FullName.Replace('+', '.')).Append('.');

            if (mb is MethodInfo)
            {
                sb.Append(mb.Name);
                if (mb.IsGenericMethod) sb.Append("``").Append(mb.GetGenericArguments().Length);
            }
            else if (mb is ConstructorInfo)
            {
                sb.Append("#ctor");
            }

            ParameterInfo[] pis = mb.GetParameters();

            if (pis.Length > 0)
            {
                sb.Append("(");
                for (int i = 0; i < pis.Length; i++)
                {
                    sb.Append(GetDocTypeName(pis[i].ParameterType));
                    if (i < pis.Length - 1) sb.Append(",");
                }
                sb.Append(")");
            }

            string key = sb.ToString();
            XmlElement xmlElement = (XmlElement)_memberCache[key];

            if (xmlElement == null)
            {
                XmlDocument xmlDoc = (XmlDocument)_xmlDocs[mb.DeclaringType.Assembly.GetName().Name];

                if (xmlDoc != null)
                {
                    xmlElement = (XmlElement)xmlDoc.SelectSingleNode(
                        string.Format("/doc/members/member[@name='{0}']", sb.ToString()));

                    if (xmlElement != null)
                    {
                        _memberCache.Add(key, xmlElement);
                    }
                }
            }

            return xmlElement;
        }

        private static string GetDocTypeName(Type t)
        {
            if (t.IsByRef) return GetDocTypeName(t.GetElementType()) + "@";
            if (t.IsPointer) return GetDocTypeName(t.GetElementType()) + "*";
            if (t.IsArray)
            {
                int rank = t.GetArrayRank();
                if (rank == 1) return GetDocTypeName(t.GetElementType()) + "[]";
                StringBuilder dims = new StringBuilder("[");
                for (int i = 0; i < rank; i++)
                {
                    if (i > 0) dims.Append(",");
                    dims.Append("0:");
                }
                return GetDocTypeName(t.GetElementType()) + dims.Append("]").ToString();
            }
            if (t.IsGenericParameter)
            {
                return (t.DeclaringMethod != null ? "``" : "`") + t.GenericParameterPosition;
            }
            if (t.IsGenericType)
            {
                string def = Regex.Replace(t.GetGenericTypeDefinition().FullName.Replace('+', '.'), "`[0-9]+", "");
                Type[] args = t.GetGenericArguments();
                StringBuilder gsb = new StringBuilder(def).Append("{");
                for (int i = 0; i < args.Length; i++)
                {
                    if (i > 0) gsb.Append(",");
                    gsb.Append(GetDocTypeName(args[i]));
                }
                return gsb.Append("}").ToString();
            }
            return t.FullName.Replace('+', '.');
        }

        public static XmlNodeList GetNamespaceItems(string @namespace, bool caseSensitive)
        {
            StringBuilder xpath = new StringBuilder();

            if (!caseSensitive)
            {
                @namespace = @namespace.ToLower();
            }

            xpath.Append("/types");
            foreach (string token in @namespace.Split('.'))
            {
                xpath.AppendFormat("/type[@{0}name='{1}' and @type='namespace']",
                    (caseSensitive ? string.Empty : "l"), token);
            }

            // Case-insensitive lookups compare lower-cased tokens with an lname attribute, so
            // System.IO becomes /types/type[@lname='system' and
            // @type='namespace']/type[@lname='io' and @type='namespace'].
            XmlElement sample = (XmlElement)_namespaceDom.DocumentElement.SelectSingleNode(xpath.ToString());

            // Null means the namespace path did not match; otherwise the children of the innermost
            // namespace element are returned.
            if (sample == null) return null;

            return sample.ChildNodes;
        }

        #endregion
    }
}
