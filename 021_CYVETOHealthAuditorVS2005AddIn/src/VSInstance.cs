/*
 * Implements the add-in's host operations on the automation object held in VSObject. It lists the
 * open solution's projects with their kind, language, paths and build output, checks and saves
 * open documents, writes to a named output pane, and adds audit files to the solution. Every
 * member reads the shared static VSObject, so that field must be assigned before any of them runs.
 * Adding solution items saves and closes the solution, rewrites the .sln text with a regular
 * expression while keeping a .bak copy, and reopens it; any failure puts the copy back.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;

using EnvDTE;
using EnvDTE80;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using CYVETO.HealthAuditor.BaseVSAddIn;
using CYVETO.HealthAuditor.Business;

namespace CYVETO.HealthAuditor.VS2005AddIn
{
    public class VSInstance : BaseVSInstance
    {
        /// <summary>
        /// Shared automation root for every member of this class. It is assigned once when the
        /// add-in connects and read statically, so all instances work on the same IDE.
        /// </summary>
        public static DTE2 VSObject;

        #region implementation

        /// <summary>
        /// Walks the top-level projects from 1 to Count, because automation collections are
        /// 1-based. Projects whose Kind equals the first identifier below, or whose FileName is
        /// empty, are skipped. Every other project goes through one of three branches and is
        /// appended with addProjectToArray. With no projects the result is an empty array.
        /// </summary>
        public override Common.Project[] GetProjects
        {
            get
            {
                Common.Project[] arrayOfProjects = new Common.Project[] { };
                Common.Project SelectedProject = new Common.Project();
                for (int projectCounter = 1; projectCounter <= VSObject.Solution.Projects.Count; projectCounter++)
                {
                    Project VSDTEProject = VSObject.Solution.Projects.Item(projectCounter);
                    string projectFileName;
                    if (VSDTEProject.Kind != "{67294A52-A4F0-11D2-AA88-00C04F688DDE}")
                    {
                        projectFileName = VSDTEProject.FileName;
                        // is a valid VS project
                        if (string.IsNullOrEmpty(projectFileName) == false)
                        {
                            if (VSDTEProject.Kind == "{E24C65DC-7377-472b-9ABA-BC803B73C61A}") // VS 2005 Website
                            {
                                // Name is the last folder of the site path, so a Name of
                                // C:\Sites\Shop\ gives Shop. The site path goes into ProjectPath,
                                // and there is no project or assembly file.
                                SelectedProject.Name = getDirectoryName(VSDTEProject.Name);
                                SelectedProject.ProjectFile = "";
                                SelectedProject.ProjectType = Common.ProjectType.VS2005Website;
                                SelectedProject.ProjectLanguage = Common.ProjectLanguage.WebSite;
                                SelectedProject.ProjectPath = VSDTEProject.Name;
                                SelectedProject.AssemblyFile = "";
                                SelectedProject.WebPath = VSDTEProject.Properties.Item("BrowseURL").Value.ToString();
                                SelectedProject.WebStartPage = VSDTEProject.Properties.Item("StartPage").Value.ToString();
                            }
                            else if (VSDTEProject.Kind == "{f14b399a-7131-4c87-9e4b-1186c45ef12d}") // LightSwitch project
                            {
                                SelectedProject.Name = VSDTEProject.Name;
                                // The project file joins the folder of FileName with the file-name
                                // part of UniqueName. For FileName C:\Src\Data\a.proj and
                                // UniqueName Data\b.proj this gives C:\Src\Data\b.proj.
                                SelectedProject.ProjectFile = Path.Combine(Path.GetDirectoryName(projectFileName), Path.GetFileName(VSDTEProject.UniqueName));
                                SelectedProject.ProjectType = Common.ProjectType.LightSwitch;
                                SelectedProject.WebPath = "";
                                SelectedProject.WebStartPage = "";
                                SelectedProject.ProjectLanguage = Common.ProjectLanguage.LightSwitch;
                                SelectedProject.ProjectPath = Path.GetDirectoryName(SelectedProject.ProjectFile);
                                SelectedProject.AssemblyFile = "";
                            }
                            else // .NET 2.0
                            {
                                // A project counts as web-based when any of its properties has a
                                // name starting with WebApplication.; the scan stops at the first
                                // match.
                                bool hasWebApplicationProperty = false;
                                foreach (Property property in VSDTEProject.Properties)
                                {
                                    if (property.Name.StartsWith("WebApplication."))
                                    {
                                        hasWebApplicationProperty = true;
                                        break;
                                    }
                                }

                                SelectedProject.Name = VSDTEProject.Name;
                                SelectedProject.ProjectFile = Path.Combine(Path.GetDirectoryName(projectFileName), Path.GetFileName(VSDTEProject.UniqueName));
                                // Web projects take their browse URL and start page from the
                                // WebApplication properties. Other projects get their type from
                                // the project file and empty web fields.
                                if (hasWebApplicationProperty)
                                {
                                    // is a Web Site or Web Application Project
                                    SelectedProject.ProjectType = Common.ProjectType.WebSite;
                                    SelectedProject.WebPath = VSDTEProject.Properties.Item("WebApplication.BrowseURL").Value.ToString();
                                    SelectedProject.WebStartPage = VSDTEProject.Properties.Item("WebApplication.StartPageUrl").Value.ToString();
                                }
                                else
                                {
                                    SelectedProject.ProjectType = VSProject.GetProjectType(SelectedProject.ProjectFile);
                                    SelectedProject.WebPath = "";
                                    SelectedProject.WebStartPage = "";
                                }
                                // Language always comes from the project file, and ProjectPath is
                                // the folder that holds it.
                                SelectedProject.ProjectLanguage = VSProject.GetProjectLanguage(SelectedProject.ProjectFile);
                                SelectedProject.ProjectPath = Path.GetDirectoryName(SelectedProject.ProjectFile);
                                // Only type and language pairs that HasAssemblyOutput accepts get
                                // an assembly path. The path is the project folder, then the
                                // active configuration's OutputPath, then OutputFileName:
                                // C:\Src\App with bin\Debug\ and App.dll gives
                                // C:\Src\App\bin\Debug\App.dll. Path.Combine keeps a rooted
                                // OutputPath as it stands.
                                if (VSProject.HasAssemblyOutput(SelectedProject.ProjectType, SelectedProject.ProjectLanguage))
                                {
                                    string outputFileName = VSDTEProject.Properties.Item("OutputFileName").Value.ToString();
                                    string buildOutput = VSDTEProject.ConfigurationManager.ActiveConfiguration.Properties.Item("OutputPath").Value.ToString();
                                    SelectedProject.AssemblyFile = Path.Combine(Path.Combine(SelectedProject.ProjectPath, buildOutput), outputFileName);
                                }
                                else
                                {
                                    SelectedProject.AssemblyFile = "";
                                }
                            }
                            arrayOfProjects = addProjectToArray(arrayOfProjects, SelectedProject);
                        } // valid project file name
                    }
                } // for loop

                return arrayOfProjects;
            }
        }

        public override bool HasSolution
        {
            get { return VSObject.Solution.IsOpen; }
        }

        public override bool IsAllDocumentSaved
        {
            get
            {
                // Returns false at the first open document with unsaved changes; with no open
                // documents the result is true.
                foreach (Document file in VSObject.Documents)
                {
                    if (file.Saved == false)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        public override void SaveAllDocument()
        {
            VSObject.Documents.SaveAll();
        }

        public override string GetSolutionPath
        {
            get
            {
                return VSObject.Solution.FileName;
            }
        }

        /// <summary>
        /// Writes text to a pane whose name is a fixed prefix plus title. A pane of that name is
        /// reused and cleared first, so each call replaces the pane's earlier text instead of
        /// appending to it. The output window is made visible, and it is also focused when it
        /// auto-hides so that it opens.
        /// </summary>
        public override void WriteToVSOutputPane(string title, string text)
        {
            title = "CYVETO Health Auditor: " + title;
            Window w = VSObject.Windows.Item(Constants.vsWindowKindOutput);
            w.Visible = true;
            if (w.AutoHides)
                w.SetFocus();
            OutputWindow objOutput = (OutputWindow)w.Object;
            OutputWindowPane objPane = null;
            int iWnds = objOutput.OutputWindowPanes.Count;
            // Panes are matched by exact name, 1-based; a new pane is created only when none
            // matches.
            for (int i = 1; i <= iWnds; i++)
            {
                if (objOutput.OutputWindowPanes.Item(i).Name == title)
                {
                    objPane = objOutput.OutputWindowPanes.Item(i);
                    objPane.Clear();
                    break;
                }
            }
            if (objPane == null)
                objPane = objOutput.OutputWindowPanes.Add(title);
            objPane.Activate();
            objPane.OutputString(text);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Returns the last path segment and ignores one trailing backslash: C:\Sites\Shop\ becomes
        /// C:\Sites\Shop and then Shop. A value with no backslash gives LastIndexOf -1, so pos is 0
        /// and the whole string comes back.
        /// </summary>
        private string getDirectoryName(string webPath)
        {
            if (webPath.EndsWith("\\"))
            {
                webPath = webPath.Remove(webPath.LastIndexOf("\\"));
            }
            int pos = webPath.LastIndexOf("\\") + 1;
            return webPath.Substring(pos);
        }

        /// <summary>
        /// Adds the given file names under Solution Items. Names already in a solution folder are
        /// dropped, and if nothing is left the solution is not touched. Otherwise the solution is
        /// saved and closed, its .sln text is edited, and it is reopened, so callers must expect
        /// the solution to reload.
        /// </summary>
        public override void AddSolutionItems(string[] files)
        {
            ArrayList filesToAdd = new ArrayList();

            // Read once, because the same answer chooses both the duplicate filter and the
            // text-editing branch below.
            bool hasSolutionItems = this.hasSolutionItems;

            if (hasSolutionItems)
            {
                for (int projectCounter = 1; projectCounter <= VSObject.Solution.Projects.Count; projectCounter++)
                {
                    if (VSObject.Solution.Projects.Item(projectCounter).Kind == "{66A26720-8FB5-11D2-AA7E-00C04F688DDE}") // is a solution folder
                    {
                        Project solutionItemsProject = VSObject.Solution.Projects.Item(projectCounter);
                        string[] existingFilesInSolutionItems = new string[solutionItemsProject.ProjectItems.Count];
                        // Names are stored 0-based in the array while the automation collection is
                        // read 1-based, hence Item(projectItems + 1).
                        for (int projectItems = 0; projectItems < solutionItemsProject.ProjectItems.Count; projectItems++) // sort existing files first
                        {
                            existingFilesInSolutionItems[projectItems] = solutionItemsProject.ProjectItems.Item(projectItems + 1).Name;
                        }

                        // check if file already exists
                        foreach (string fileName in files)
                        {
                            // The comparison is exact and case-sensitive against each item's Name.
                            if (Array.IndexOf(existingFilesInSolutionItems, fileName) == -1)
                            {
                                filesToAdd.Add(fileName);
                            }
                        }
                    }
                }
            }
            else
            {
                // With no solution folder, every given name is kept.
                filesToAdd.AddRange(files);
            }

            if (filesToAdd.Count == 0)
            {
                return;
            }

            string solutionPath = VSObject.Solution.FileName;

            try
            {
                VSObject.Solution.Item(Constants.vsProjectKindSolutionItems);
            }
            catch (Exception ex)
            {
                // if exception caught, it means that there is no Solution Items existed in the solution
                System.Console.WriteLine(ex.Message);
            }

            // All files are saved and the solution is closed with saving before the .sln file is
            // read and rewritten on disk, so the edit starts from the current saved text.
            VSObject.ExecuteCommand("File.SaveAll", "");
            VSObject.Solution.Close(true);
            bool backupCreated = false;

            try
            {
                string fileContent;
                Regex outRegex;

                // With no solution folder, the first EndProject followed by a non-word character
                // is replaced by itself and a complete Solution Items project block after it.
                // EndProjectSection does not match, because S is a word character.
                if (!hasSolutionItems)
                {
                    outRegex = new Regex("EndProject\\W");
                    fileContent = "EndProject" + Environment.NewLine;
                    fileContent += "Project(\"{2150E333-8FDC-42A3-9474-1A3956D46DE8}\") = \"Solution Items\", \"Solution Items\", \"{269F9D77-D538-4980-BA64-61C914AE9D77}\"" + Environment.NewLine;
                    fileContent += "	ProjectSection(SolutionItems) = postProject" + Environment.NewLine;

                    foreach (Common.IAuditProvider auditProvider in AuditProviderHelper.AuditProviders)
                    {
                        // Only names equal to some audit provider's ProjectName produce an entry
                        // line, written as name = name inside the section.
                        if (filesToAdd.Contains(auditProvider.ProjectName))
                        {
                            fileContent += "		" + auditProvider.ProjectName + " = " + auditProvider.ProjectName + Environment.NewLine;
                        }
                    }

                    fileContent += "	EndProjectSection" + Environment.NewLine;
                    fileContent += "EndProject" + Environment.NewLine;
                }
                else
                {
                    // When a solution folder exists, its section header is replaced by the same
                    // header followed by the new entry lines, so the entries land at the top of
                    // that section.
                    outRegex = new Regex("ProjectSection\\(SolutionItems\\)\\s=\\spostProject");
                    fileContent = "ProjectSection(SolutionItems) = postProject" + Environment.NewLine;

                    foreach (Common.IAuditProvider auditProvider in AuditProviderHelper.AuditProviders)
                    {
                        if (filesToAdd.Contains(auditProvider.ProjectName))
                        {
                            fileContent += "		" + auditProvider.ProjectName + " = " + auditProvider.ProjectName + Environment.NewLine;
                        }
                    }
                }

                // Open the file to read from.
                StreamReader streamReader = File.OpenText(solutionPath);
                string newFileContent = streamReader.ReadToEnd();
                streamReader.Close();

                // Only the first match of outRegex in the file is replaced by the built text.
                newFileContent = outRegex.Replace(newFileContent, fileContent, 1);

                // Any earlier backup is removed first, with its attributes reset so a read-only
                // copy can be deleted, because File.Move fails when the destination already
                // exists.
                if (File.Exists(solutionPath + ".bak"))
                {
                    File.SetAttributes(solutionPath + ".bak", FileAttributes.Normal);
                    File.Delete(solutionPath + ".bak");
                }

                // The original is kept as .bak until the rewrite succeeds, and the catch below
                // relies on it to restore the solution.
                File.Move(solutionPath, solutionPath + ".bak");
                backupCreated = true;

                StreamWriter streamWriter = File.CreateText(solutionPath);
                streamWriter.Write(newFileContent);
                streamWriter.Flush();
                streamWriter.Close();

                // Reopening loads the edited file. The user is then shown how many names were
                // added, as a bulleted list.
                VSObject.Solution.Open(solutionPath);

                if (filesToAdd.Count > 0)
                {
                    string newFilesList = string.Empty;
                    foreach (string fileName in filesToAdd)
                    {
                        newFilesList = newFilesList + " * " + fileName + Environment.NewLine;
                    }
                    Core.ShowAddProject(filesToAdd.Count, newFilesList);
                }
            }
            catch (Exception ex)
            {
                // On any failure the .bak copy, if one was made, replaces whatever was written.
                // The solution is reopened either way before the error is shown and published.
                if (backupCreated && File.Exists(solutionPath + ".bak"))
                {
                    if (File.Exists(solutionPath))
                    {
                        File.SetAttributes(solutionPath, FileAttributes.Normal);
                        File.Delete(solutionPath);
                    }
                    File.Move(solutionPath + ".bak", solutionPath);
                }

                VSObject.Solution.Open(solutionPath);

                Business.Common.ShowErrorMessage("Error occured while creating Auditor Project files. You solution will be restored.");
                ExceptionManager.Publish(ex);
            }
        }

        /// <summary>
        /// True when any top-level project has the solution-folder kind, whatever its name.
        /// </summary>
        private bool hasSolutionItems
        {
            get
            {
                for (int projectCounter = 1; projectCounter <= VSObject.Solution.Projects.Count; projectCounter++)
                {
                    Project VSDTEProject = VSObject.Solution.Projects.Item(projectCounter);
                    // is a solution folder and is "Solution Items"
                    if (VSDTEProject.Kind == "{66A26720-8FB5-11D2-AA7E-00C04F688DDE}")
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public override Common.VSVersion GetVSVersion
        {
            get
            {
                return Common.VSVersion.VS2005;
            }
        }

        #endregion

    }
}
