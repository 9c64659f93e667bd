/*
 * Pairs one assembly name with an Include flag that defaults to true. Include is marked to
 * serialize as an XML attribute, and AssemblyName starts as an empty string.
 */
namespace qualenex.SnippetCompiler.IntelliSense
{
	/// <summary>
	/// Summary description for IntelliSenseAssembly.
	/// </summary>
	public class IntelliSenseAssembly
	{
		/// <summary>
		/// If true the assembly will be included in the list of assemblies last time
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool Include = true;
		public string AssemblyName = "";

		public IntelliSenseAssembly()
		{
		}

		public IntelliSenseAssembly(string assemblyName)
		{
			this.AssemblyName = assemblyName;
		}
	}
}
