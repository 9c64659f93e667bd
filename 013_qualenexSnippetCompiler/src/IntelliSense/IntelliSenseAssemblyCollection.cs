/*
 * Keeps a typed list of IntelliSenseAssembly entries and persists it as XML at a fixed relative
 * path. Load creates the file if absent, returns an empty list for a zero-length file, and
 * otherwise deserializes it. Save replaces the file with the serialized list. Both report
 * exceptions through Util.ShowErrorMessageBox instead of throwing.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.IO;

namespace qualenex.SnippetCompiler.IntelliSense
{
	public class IntelliSenseAssemblyCollection : CollectionBase
	{
		/// <summary>
		/// A relative path, so it resolves against the current working directory.
		/// </summary>
		private const string _filename = @"IntelliSense\Assemblies.xml";

		public IntelliSenseAssembly this[int index]
		{
			get { return (IntelliSenseAssembly) this.InnerList[index]; }
			set { this.InnerList[index] = value; }
		}

		public int Add(IntelliSenseAssembly intelliSenseAssembly)
		{
			return this.InnerList.Add(intelliSenseAssembly);
		}

		public void Remove(IntelliSenseAssembly intelliSenseAssembly)
		{
			this.InnerList.Remove(intelliSenseAssembly);
		}

		/// <summary>
		/// Returns null after showing an error when the file cannot be opened or parsed;
		/// a missing or empty file yields an empty collection.
		/// </summary>
		public static IntelliSenseAssemblyCollection Load()
		{
			FileStream file = null;
			try 
			{
				// OpenOrCreate leaves an empty file behind on a first run, which the length check
				// below turns into an empty collection.
				file = File.Open(_filename, FileMode.OpenOrCreate);
				if(file.Length == 0) return new IntelliSenseAssemblyCollection();
				XmlSerializer s = new XmlSerializer(typeof(IntelliSenseAssemblyCollection));
				return (IntelliSenseAssemblyCollection) s.Deserialize(file);
			} 
			catch(Exception ex) 
			{
				Util.ShowErrorMessageBox("An error occurred whilse loading the IntelliSense assembly file:\n\n{0}", ex.Message);
			} 
			finally 
			{
				// Runs after either return in the try, so the stream is closed before the caller
				// receives the result.
				if(file != null) file.Close();
			}
			return null;
		}


		public void Save()
		{
			StreamWriter writer = null;
			try 
			{
				// CreateText replaces any existing content of the file.
				writer = File.CreateText(_filename);
				XmlSerializer s = new XmlSerializer(typeof(IntelliSenseAssemblyCollection));
				s.Serialize(writer, this);
			} 
			catch(Exception ex) 
			{
				Util.ShowErrorMessageBox("An error occurred whilse saving the IntelliSense assembly file:\n\n{0}", ex.Message);
			} 
			finally 
			{
				if(writer != null) writer.Close();
			}
		}
	}
}
