/*
 * Placed before the plain file handler for file paths. It expands no file kind of its own, so it
 * passes every path on, and a Microsoft Access file is checked as a single file.
 */
using System.Collections.Generic;
using System.ComponentModel;
using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business.PathHandlers
{
    public class AccessFilePathHandler : IPathHandler
    {
        public PathTypes HandlePathType
        {
            get { return PathTypes.File; }
        }

        public bool Process(Path path, List<ITarget> targets, List<RuleResult> results, CancelEventArgs e)
        {
            // Returning false hands the path to the next handler of its type.
            return false;
        }
    }
}
