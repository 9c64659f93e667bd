/*
 * Values passed between the host and the audit providers: a project of the open solution, a
 * toolbar button a provider asks for, and what a provider's run returns.
 */
namespace CYVETO.HealthAuditor.Common
{
	/// <summary>
	/// One project of the open solution.
	/// </summary>
	public struct Project
	{
		public string Name;
		public string ProjectFile;
		public ProjectType ProjectType;
		public ProjectLanguage ProjectLanguage;
		public string ProjectPath;
		public string AssemblyFile;
		public string WebPath;
		public string WebStartPage;
	}

	/// <summary>
	/// A toolbar button: its caption and the icon id of the IDE's command bars.
	/// </summary>
	public struct VSButton
	{
		public string Text;
		public int ImageID;
	}

	/// <summary>
	/// Rule counts of one run.
	/// </summary>
	public struct AuditResult
	{
		public int RulesCount;
		public int RunRules;
		public int FailedRules;
	}

	/// <summary>
	/// What a provider's Execute returns.
	/// </summary>
	public struct ExecuteResult
	{
		public bool ExecutedSuccessfully;
		public string GeneratedReportPath;
		public string VSOutputText;
		public AuditResult Result;
	}
}
