/*
 * Expands a solution or project file into targets. For a solution, the file text is matched
 * against a project pattern, and only projects whose names are recorded for this path in the
 * VSProject table are expanded. A project entry expands to the files it lists, and any other entry
 * expands to every folder and file beneath it. The solution or project file itself is added last
 * unless the path's filter excludes it. Process returns true for the handled extensions and false
 * otherwise, and every loop stops when e.Cancel is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Text.RegularExpressions;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Targets;
using CYVETO.CodeAuditor.Common;
using CYVETO.CodeAuditor.Data;

namespace CYVETO.CodeAuditor.Business.PathHandlers
{
    public class VSFileHandler : IPathHandler
    {
        #region Constructors
        public VSFileHandler() { }
        #endregion

        #region  IPathHandler Members

		public bool Process(Path path, List<ITarget> targets, List<RuleResult> results, CancelEventArgs e)
		{
		    if (path.PathType != PathTypes.VSFile)
				return false;

			// Lower-casing lets names such as App.SLN or Lib.CSPROJ reach the matching case.
			string extension = System.IO.Path.GetExtension(path.PathLocation).ToLower();
            switch (extension)
            {
                case ".sln":
                    List<string> projects = new List<string>();
                    CodeAuditorDataSet.VSProjectDataTable t = CodeAuditorApplication.Instance.CodeAuditorDst.VSProject;
                
                    foreach (CodeAuditorDataSet.VSProjectRow p in t)
                    {
                        if (e.Cancel)
                            break;

                        if (p.PathID == path.PathId)
                            projects.Add(p.ProjectName);
                    }

                    // The pattern must supply the named groups ProjectName, ProjectPath and
                    // WebProjectPath that the loop below reads.
                    Regex r = new Regex(RegularExpression.GetProjectsInSolution);

                    string s;
                    using (TextReader reader = File.OpenText(path.PathLocation))
                    {
                        s = reader.ReadToEnd();
                        reader.Close();
                    }

                    MatchCollection ms = r.Matches(s);
                    string base_path = System.IO.Path.GetDirectoryName(path.PathLocation);
                    foreach (Match m in ms)
                    {
                        if (e.Cancel)
                            break;

                        // VSWebSite consist of http as Project path; solution files write local paths
                        // with backslashes.
                        string pPath = m.Groups["ProjectPath"].Value;
                        string target_path;

                        if (pPath.StartsWith("http://"))
                        {
                            // The local location of such an entry comes from the WebProjectPath
                            // group, because its ProjectPath is a URL rather than a file path.
                            string webProjectPath = m.Groups["WebProjectPath"].Value.Replace('\\', System.IO.Path.DirectorySeparatorChar);
                            target_path = System.IO.Path.Combine(base_path, webProjectPath);
                        }
                        else
                        {
                            target_path = System.IO.Path.Combine(base_path, pPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        }

                        if (projects.Contains(m.Groups["ProjectName"].Value))
                        {
                            // Any path ending in proj, such as .csproj, .vbproj or .rptproj, is
                            // read as a project file; anything else is walked as a folder tree.
                            if (m.Groups["ProjectPath"].Value.EndsWith("proj"))
                            {
                                IList<string> ins = CommHelper.GetFilesInProject(target_path);

                                foreach (string i in ins)
                                {
                                    if (e.Cancel)
                                        break;

                                    // Entries for which path.Filter returns true are left out; the
                                    // same test is applied to the project file after its contents.
                                    if (!path.Filter(i))
                                        targets.Add(new Target(path, i, TargetType.File));
                                }

                                if (!path.Filter(target_path))
                                    targets.Add(new Target(path, target_path, TargetType.File));
                            }
                            else
                            {
                                // Nothing gathered in this branch is passed through path.Filter
                                // before it is added.
                                IList<string> location_folders = path.GetFolders(target_path, true, results);
                                foreach (string f in location_folders)
                                {
                                    if (e.Cancel)
                                        break;

                                    targets.Add(new Target(path, f, TargetType.Folder));
                                }

                                IList<string> location_files = path.GetFiles(target_path, true, results);
                                foreach (string f in location_files)
                                {
                                    if (e.Cancel)
                                        break;

                                    targets.Add(new Target(path, f, TargetType.File));
                                }
                            }
                        }
                    }

                    // The solution file comes after all its project targets, and true is returned
                    // even when cancellation stopped the loops early.
                    if (!path.Filter(path.PathLocation))
                        targets.Add(new Target(path, path.PathLocation, TargetType.File));

                    return true;
                case ".csproj":
                case ".vbproj":
                case ".rptproj":
                    {
                        // A project named directly is expanded without consulting the VSProject
                        // table.
                        IList<string> ins = CommHelper.GetFilesInProject(path.PathLocation);

                        foreach (string i in ins)
                        {
                            if (e.Cancel)
                                break;

                            if (!path.Filter(i))
                                targets.Add(new Target(path, i, TargetType.File));        
                        }

                        if (!path.Filter(path.PathLocation))
                            targets.Add(new Target(path, path.PathLocation, TargetType.File));
                        
                        return true;
                    }
            }

            return false;
		}

		public PathTypes HandlePathType
		{
			get
			{
				return PathTypes.VSFile;
			}
		}
        #endregion //  IPathHandler Members
    }
}
