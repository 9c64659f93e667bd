/*
 * Turns a folder path into targets: one folder target for the folder and, when the path searches
 * subfolders, for each subfolder, then one file target for each file found.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business.PathHandlers
{
    public class FolderPathHandler : IPathHandler
    {
        public PathTypes HandlePathType
        {
            get { return PathTypes.Folder; }
        }

        public bool Process(Path path, List<ITarget> targets, List<RuleResult> results, CancelEventArgs e)
        {
            // Other path types add nothing and return false.
            if (path.PathType != PathTypes.Folder)
                return false;

            // A missing folder has no folders to list; GetFiles reports it in results.
            if (Directory.Exists(path.PathLocation))
            {
                foreach (string folder in path.GetFolders(results))
                {
                    if (e.Cancel)
                        return true;

                    targets.Add(new Target(path, folder, TargetType.Folder));
                }
            }

            foreach (string file in path.GetFiles(results))
            {
                if (e.Cancel)
                    break;

                targets.Add(new Target(path, file, TargetType.File));
            }
            return true;
        }
    }
}
