/*
 * A Snippet Compiler project (.scproj): the open snippet files, the selected one and the
 * references, written and read back with XmlSerializer.
 */
using System.IO;
using System.Xml.Serialization;

using qualenex.SnippetCompiler.Configuration;

namespace qualenex.SnippetCompiler
{
	/// <summary>
	/// Serialized by XmlSerializer, so the public fields and the parameterless constructors of this
	/// type and SnippetInfo define the file format.
	/// </summary>
	public class SnippetProject
	{
		/// <summary>
		/// Index into Infos of the snippet to select.
		/// </summary>
		public int SelectedIndex = 0;
		public SnippetInfoCollection Infos = new SnippetInfoCollection();
		public ReferencesCollection References = new ReferencesCollection();

		public void Save(string filename)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(SnippetProject));
			StreamWriter sw = new StreamWriter(filename, false);
			serializer.Serialize(sw, this);
			sw.Close();
		}

		public static SnippetProject Open(FileInfo file)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(SnippetProject));
			using (StreamReader sr = new StreamReader(file.FullName, false))
			{
				return (SnippetProject)serializer.Deserialize(sr);
			}
		}
	}
}
