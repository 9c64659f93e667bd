/*
 * Keeps a list of snippet file names plus a selected position, and writes or reads it as XML with
 * XmlSerializer, which walks the public fields of SnippetProject and of each SnippetInfo.
 */
using System.Collections;
using System.IO;
using System.Xml.Serialization;

namespace qualenex.SnippetCompiler
{
    public class SnippetInfo
    {
        public string Filename = "";

        /// <summary>
        /// XmlSerializer calls this parameterless constructor to rebuild each entry during Open.
        /// </summary>
        public SnippetInfo()
        {
        }

        public SnippetInfo(string filename)
        {
            Filename = filename;
        }
    }

    /// <summary>
    /// The typed indexer and Add let XmlSerializer write the list as SnippetInfo elements and
    /// rebuild it.
    /// </summary>
    public class SnippetInfoCollection : CollectionBase
    {
        public SnippetInfo this[int index]
        {
            get { return (SnippetInfo)InnerList[index]; }
            set { InnerList[index] = value; }
        }

        public int Add(SnippetInfo snippetInfo)
        {
            return InnerList.Add(snippetInfo);
        }

        public void Remove(SnippetInfo snippetInfo)
        {
            InnerList.Remove(snippetInfo);
        }
    }

    public class SnippetProject
    {
        /// <summary>
        /// Stored as written; nothing here keeps it inside the range of Infos.
        /// </summary>
        public int SelectedIndex = 0;
        public SnippetInfoCollection Infos = new SnippetInfoCollection();

        public void Save(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SnippetProject));
            // The false argument makes an existing file get overwritten rather than appended to.
            StreamWriter sw = new StreamWriter(filename, false);
            serializer.Serialize(sw, this);
            sw.Close();
        }

        public static SnippetProject Open(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SnippetProject));
            // The false argument turns off byte-order-mark detection, so the reader decodes with
            // its default UTF-8.
            using (StreamReader sr = new StreamReader(filename, false))
            {
                return (SnippetProject)serializer.Deserialize(sr);
            }
        }
    }
}
