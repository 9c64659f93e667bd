/*
 * Turns a single-URL path into two targets: a folder target for the path location and a file
 * target whose address is re-based onto the path's root URL.
 */
using System.Collections.Generic;
using System.ComponentModel;
using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business.PathHandlers
{
    public class SingleUrlPathHandler : IPathHandler
    {
        public PathTypes HandlePathType
        {
            get { return PathTypes.SingleUrl; }
        }

        public bool Process(Path path, List<ITarget> targets, List<RuleResult> results, CancelEventArgs e)
        {
            // Returns false for other path types and adds nothing.
            if (path.PathType != PathTypes.SingleUrl)
                return false;

            targets.Add(new Target(path, path.PathLocation, TargetType.Folder)); // Folder

            string dirUriString = path.PathLocation;
            System.Uri testUri1 = new System.Uri(path.PathLocation + "/");
            System.Uri testUri2 = new System.Uri(path.RootUrl + "/");
            System.Uri testUri3 = new System.Uri(dirUriString);
            // Makes the location relative to itself with a trailing slash added, then resolves
            // that relative URI against RootUrl plus a slash to form the file target's address.
            System.Uri relativeUri = testUri1.MakeRelativeUri(testUri3);
            System.Uri fileUri = new System.Uri(testUri2, relativeUri);
            targets.Add(new Target(path, fileUri.ToString(), TargetType.File)); // File
            return true;
        }
    }
}
