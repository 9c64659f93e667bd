/*
 * Enumerations shared by the host and the providers. The parts were written against different
 * versions of this contract and use different names for the same thing, so the older names stand
 * here as aliases of the values the host produces: the IDE reports a project as Windows or Web, and
 * the projects grid offers Assembly, SourceCode and WebPath targets. Names only travel through
 * ToString and Enum.Parse, which give back the same value.
 */
namespace CYVETO.HealthAuditor.Common
{
	/// <summary>
	/// Kind of a project.
	/// </summary>
	public enum ProjectType
	{
		Unknown,
		/// <summary>A C#, VB or C++ project that builds an assembly.</summary>
		Windows,
		/// <summary>A web project or web site.</summary>
		Web,
		LightSwitch,

		CSharp = Windows,
		VisualBasic = Windows,
		VBNET = Windows,
		VB = Windows,
		VisualC = Windows,
		CSharpProject = Windows,
		VBNetProject = Windows,

		WebSite = Web,
		VS2005Website = Web,
		CSharpWebSite = Web,
		VBWebSite = Web
	}

	/// <summary>
	/// Language of a project.
	/// </summary>
	public enum ProjectLanguage
	{
		NoCode,
		CS,
		VB,
		VC,
		WebSite,
		LightSwitch
	}

	/// <summary>
	/// Version of the IDE the add-in runs in.
	/// </summary>
	public enum VSVersion
	{
		VSDotNet2003,
		VSDotNet2005,
		VS2008,

		Vs2003 = VSDotNet2003,
		VS2005 = VSDotNet2005
	}

	/// <summary>
	/// What a provider audits: a project's assembly, its source code or its web output.
	/// </summary>
	public enum AuditTarget
	{
		Assembly,
		SourceCode,
		WebPath,

		/// <summary>Works on the assemblies of all project kinds.</summary>
		AllProject = Assembly,
		/// <summary>Runs the test assemblies.</summary>
		Test = Assembly,
		/// <summary>Works on the project's source files.</summary>
		Project = SourceCode
	}
}
