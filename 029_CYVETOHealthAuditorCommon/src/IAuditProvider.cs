/*
 * The contract between the Health Auditor host and an audit provider. The host loads every class
 * that implements IAuditProvider, adds a column for it in the projects grid, a tab for its option
 * pages and toolbar buttons for its VSButtons, and calls Execute on the projects ticked for it.
 */
using System.Collections.Specialized;

namespace CYVETO.HealthAuditor.Common
{
	/// <summary>
	/// Implemented by every audit provider the Health Auditor can run.
	/// </summary>
	public interface IAuditProvider
	{
		/// <summary>
		/// Project types the provider handles; the projects grid gives a checkbox only to these.
		/// </summary>
		ProjectType[] DefaultProjectType { get; }

		/// <summary>
		/// The program that opens the provider's project file.
		/// </summary>
		string ProgramPath { get; }

		/// <summary>
		/// Extension of the provider's project file, without the dot.
		/// </summary>
		string ProjectFileExtension { get; }

		/// <summary>
		/// Name of the provider's project file in the solution folder, without a path.
		/// </summary>
		string ProjectName { get; }

		/// <summary>
		/// Identifies the provider: column header, tab caption and settings table name.
		/// </summary>
		string AuditProviderName { get; }

		/// <summary>
		/// The target row of a project that the provider audits.
		/// </summary>
		AuditTarget AuditTarget { get; }

		bool HasOwnProcessScreen { get; }

		bool HasOutputToVSOutputWindow { get; }

		bool ValidateOptions(StringDictionary OptionsItems);

		ExecuteResult Execute(StringDictionary options, Project[] selectedProjects, string solutionLocation);

		bool CreateProjectFile(StringDictionary options, Project[] projs, string solutionLocation);

		AuditProviderOptionsPageBase[] GetUIControls();

		VSButton[] GetToolbarButtons();

		void OnToolbarButtonClicked(string buttonText);
	}

	/// <summary>
	/// Implemented by an options page (or a set of pages) so the host can load, save and check it.
	/// </summary>
	public interface IOptionsPageBase
	{
		StringDictionary Options { get; set; }

		void ValidateOptions();
	}
}
