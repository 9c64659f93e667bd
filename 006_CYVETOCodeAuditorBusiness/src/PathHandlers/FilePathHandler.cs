/*
 * Turns a file path into one file target and reports whether it handled the path.
 */
using System.Collections.Generic;
using System.ComponentModel;
using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business.PathHandlers
{
    public class FilePathHandler : IPathHandler
    {
        public PathTypes HandlePathType
        {
            get { return PathTypes.File; }
        }

        public bool Process(Path path, List<ITarget> targets, List<RuleResult> results, CancelEventArgs e)
        {
            // Other path types add nothing and return false.
            if (path.PathType != PathTypes.File)
                return false;

            targets.Add(new Target(path, path.PathLocation, TargetType.File));
            return true;
        }
    }
}
