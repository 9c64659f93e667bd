/*
 * Abstract bridge to the IDE. Subclasses supply projects, solution path, output pane, save state,
 * version and solution items, while the base derives the solution name and the solution's
 * configuration file paths from the path. HasSolutionSlnFile also updates shared configuration, so
 * callers invoke it before reading those files.
 */
using CYVETO.HealthAuditor.Common;
using CYVETO.HealthAuditor.Business;

namespace CYVETO.HealthAuditor.BaseVSAddIn
{    
    /// <summary>
    /// General methods that outside auditor can use to communcate with VS IDE
    /// </summary>
    public abstract class BaseVSInstance
    {
        #region properties
        public abstract Project[] GetProjects { get; }

        public string GetSolutionName
        {
            get
            {
                // The name is the path's file name without its extension: C:\src\Shop.sln gives
                // Shop.
                return System.IO.Path.GetFileNameWithoutExtension(GetSolutionPath);
            }
        }

        public abstract bool HasSolution { get;}

        /// <summary>
        /// Besides answering, this sets both solution configuration paths to files beside the .sln,
        /// or to empty strings when no .sln exists, so every call refreshes shared configuration.
        /// </summary>
        public bool HasSolutionSlnFile()
        {
            if (!string.IsNullOrEmpty(GetSolutionPath) && System.IO.File.Exists(GetSolutionPath))
            {
                string solutionDir = System.IO.Path.GetDirectoryName(GetSolutionPath);

                CYVETO.HealthAuditor.Business.Configuration.SolutionXmlFilename = System.IO.Path.Combine(
                    solutionDir, CYVETO.HealthAuditor.Business.Common.SolutionXmlFileName);

                CYVETO.HealthAuditor.Business.Configuration.SolutionScanListXmlFilename = System.IO.Path.Combine(
                    solutionDir, CYVETO.HealthAuditor.Business.Common.SolutionScanListXmlFileName);

                return true;
            }
            else
            {
                CYVETO.HealthAuditor.Business.Configuration.SolutionXmlFilename = string.Empty;
                CYVETO.HealthAuditor.Business.Configuration.SolutionScanListXmlFilename = string.Empty;
                return false;
            }
        }

        public abstract void WriteToVSOutputPane(string title, string text);

        public abstract bool IsAllDocumentSaved { get; }

        public abstract void SaveAllDocument();

        public abstract string GetSolutionPath { get; }

        public abstract VSVersion GetVSVersion { get; }

        /// <summary>
        /// Returns a new array one element longer with Project last. The input array is left
        /// unchanged, so callers must keep the returned one.
        /// </summary>
        protected internal Project[] addProjectToArray(Project[] ProjectsArray, Project Project)
        {
            Project[] NewProjectsArray = new Project[ProjectsArray.Length + 1];

            System.Array.Copy(ProjectsArray, NewProjectsArray, ProjectsArray.Length);
            NewProjectsArray[NewProjectsArray.Length - 1] = Project;

            return NewProjectsArray;
        }
        #endregion

        #region methods
        public abstract void AddSolutionItems(string[] files);
        #endregion

    }
}
