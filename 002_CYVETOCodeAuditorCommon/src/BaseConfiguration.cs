/*
 * Wraps one XML settings file as a string dictionary keyed by slash-separated element paths. The
 * constructor loads the file at once. Reads walk the document, and each write changes one element
 * and saves the whole file. Missing path elements are created on demand in memory, and the file's
 * read-only attribute is cleared before both loading and saving. Static members give the folder
 * for per-user data, the folder holding the application's binaries and the output folder.
 */
using System;
using System.Xml;
using System.IO;
using System.Reflection;

namespace CYVETO.CodeAuditor.Common
{
    /// <summary>
    /// Summary description for BaseConfiguration
    /// </summary>
    public class BaseConfiguration
    {
        /// <summary>
        /// Configuration file path
        /// </summary>
        private string msConfigPath;

        /// <summary>
        /// Parsed configuration file content
        /// </summary>
        private XmlDocument moConfigDoc;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sConfigPath">config file path(abslute)</param>
        public BaseConfiguration(string sConfigPath)
        {
            //Initialize class with parameters
            msConfigPath = sConfigPath;

            //Load config file
            Load();
        }

        /// <summary>
        /// Provide access to config hashtable 
        /// </summary>
        public string this[string sKey]
        {
            get
            {
                // A key such as "Report/Path" is split into levels. Each level selects the first
                // child of the current node whose name matches, ignoring case.
                string[] key = sKey.Split('/');
                // Stepping to the first child's sibling assumes the file begins with an XML
                // declaration followed by the root element.
                XmlNode tn = moConfigDoc.FirstChild;

                //root node (skip the declaration)
                tn = tn.NextSibling;

                //for each depth
                for (int i = 0; i < key.Length; i++)
                {
                    XmlNode last = tn;
                    tn = tn.FirstChild;

                    //  /the child whose name equals
                    while ((tn != null) && tn.Name.ToLower() != (key[i].ToLower()))
                        tn = tn.NextSibling;

                    //not found, created
                    if (tn == null)
                    {
                        // A missing level is appended as an empty element, so reading an unknown
                        // key returns an empty string. The getter never saves, so such nodes stay
                        // only in memory until the next set.
                        XmlElement newnode = moConfigDoc.CreateElement(key[i]);
                        last.AppendChild(newnode);
                        tn = last.LastChild;
                    }
                }

                return tn.InnerText;

            }
            set
            {
                string[] key = sKey.Split('/');
                XmlNode tn = moConfigDoc.FirstChild;

                //根节点（跳过声明节）
                tn = tn.NextSibling;

                for (int i = 0; i < key.Length; i++)
                {
                    XmlNode last = tn;
                    tn = tn.FirstChild;

                    //查找下一个节点
                    while ((tn != null) && tn.Name.ToLower() != (key[i].ToLower()))
                        tn = tn.NextSibling;

                    //下一节点不存在，则添加
                    if (tn == null)
                    {
                        XmlElement newnode = moConfigDoc.CreateElement(key[i]);
                        last.AppendChild(newnode);
                        tn = last.LastChild;
                    }
                }
                // Every assignment rewrites the whole file through Save.
                tn.InnerText = value;
                Save();
            }
        }

        /// <summary>
        /// To get a user work path in the application data folder for reading and writing file
        /// </summary>
        public static string UserPath
        {
            get
            {
                // Creates each folder level under the roaming application-data folder one at a
                // time if needed, and returns the deepest one.
                string userPath = Environment.GetFolderPath(
                 Environment.SpecialFolder.ApplicationData);

                string subPath = userPath;
                string[] saSubPath = (@"CYVETO\Code Auditor").Split('\\');
                foreach (string s in saSubPath)
                {
                    subPath = Path.Combine(subPath, s);
                    if (!Directory.Exists(subPath))
                    {
                        Directory.CreateDirectory(subPath);
                    }

                }

                return subPath;
            }
        }

        public static string ApplicationPath
        {
            get
            {
                // This is the folder holding this library's own assembly, not the current working
                // directory.
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        public static string ApplicationOutputPath
        {
            get
            {
                // The trailing separator lets callers append a file name directly.
                return Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "My Code Auditor Data") + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Save configuration file
        /// </summary>
        public void Save()
        {
            FileAttributes fa = File.GetAttributes(msConfigPath);

            //remove the Readonly property
            if ((fa & FileAttributes.ReadOnly) > 0)
            {
                // Removes only the ReadOnly bit, which the test above showed is set; the other
                // attributes are kept.
                fa -= FileAttributes.ReadOnly;
                File.SetAttributes(msConfigPath, fa);
            }

            moConfigDoc.Save(msConfigPath);
        }

        /// <summary>
        /// Load configuration file
        /// </summary>
        public void Load()
        {
            FileAttributes fa = File.GetAttributes(msConfigPath);

            //remove the Readonly property
            if ((fa & FileAttributes.ReadOnly) > 0)
            {
                fa -= FileAttributes.ReadOnly;
                File.SetAttributes(msConfigPath, fa);
            }

            // A fresh document replaces the old one, so unsaved in-memory changes, such as nodes
            // created by the getter, are dropped.
            moConfigDoc = new XmlDocument();
            moConfigDoc.Load(msConfigPath);
        }

    }
}
