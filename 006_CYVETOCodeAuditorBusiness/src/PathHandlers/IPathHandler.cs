/*
 * Contract for handlers that expand one kind of Path into targets, appending to the shared targets
 * and results lists and stopping when e.Cancel is set.
 */
using System.Collections.Generic;
using System.ComponentModel;
using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business.PathHandlers
{
	/// <summary>
	/// Provides processing for PathHandlers. PathHandlers tell the CodeAuditor which files and folders to search.
	/// </summary>
    public interface IPathHandler
    {
        PathTypes HandlePathType { get; }
		bool Process(Path path, List<ITarget> targets, List<RuleResult> results, CancelEventArgs e);
    }

}
