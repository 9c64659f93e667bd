/*
 * Expands a URL path into targets: the location itself is added as a folder target, then each URL
 * from path.GetFiles is moved from PathLocation onto RootUrl and added as a file target.
 * Cancellation ends the loop, any exception is swallowed and Process always returns false.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.ComponentModel;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business.PathHandlers
{
    public class UrlPathHandler : IPathHandler
    {
        #region Constructors
        public UrlPathHandler() { }
        #endregion

        #region IPathHandler Members

        public bool Process(Path path, List<ITarget> targets, List<RuleResult> results, CancelEventArgs e)
		{
            try
            {
				targets.Add(new Target(path, path.PathLocation, TargetType.Folder));

                IList<string> urlResults = path.GetFiles(results);
                Uri baseUri		= new Uri(path.PathLocation); // PathLocation ends with a separator
                Uri baseUrl		= new Uri(path.RootUrl + "/");

                foreach (string url in urlResults)
                {
                    if (e.Cancel)
                        break;

                    Uri u = new Uri(url);
                    Uri diff = baseUri.MakeRelativeUri(u);
                    Uri newUrl = new Uri(baseUrl, diff);

					targets.Add(new Target(path, newUrl.ToString(), TargetType.File));
                }
            }
            catch { }
		    return false;
		}

		public PathTypes HandlePathType
		{
			get
			{
				return PathTypes.Url;
			}
		}
	#endregion
    }
}
