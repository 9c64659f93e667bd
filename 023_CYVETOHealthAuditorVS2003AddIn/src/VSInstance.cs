/*
 * Adapts the Visual Studio 2003 automation model to the BaseVSInstance contract. Every member
 * reads the static VSObject, so it must be assigned before any member is used. GetProjects walks
 * the solution's projects and turns each into a Common.Project with paths, type, language, output
 * assembly and web settings. WriteToVSOutputPane reuses or creates a titled output pane, and the
 * document members wrap the Documents collection. AddSolutionItems edits the solution file text
 * directly: it saves and closes the solution, rewrites the SolutionItems section with a .bak
 * backup, and reopens the solution, moving the backup back first if anything fails.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

using EnvDTE;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using CYVETO.HealthAuditor.BaseVSAddIn;
using CYVETO.HealthAuditor.Business;
using CYVETO.HealthAuditor.Common;

namespace CYVETO.HealthAuditor.VS2003AddIn
{
	public class VSInstance : BaseVSInstance
	{
		
		#region Properties & Constructors
		/// <summary>
		/// Visual Studio object from the OnConnection event handler
		/// </summary>
		public static _DTE VSObject;

		public VSInstance()
		{
		}

		#endregion

		#region Overriden Functions

		public override Common.Project[] GetProjects
		{
			get
			{
				// Starts empty and grows by one entry per accepted project through
				// addProjectToArray, so a solution with no usable projects yields a zero-length
				// array rather than null.
				Common.Project[] PrjArr = new Common.Project[0];
				Common.Project Prj = new Common.Project();
				
				// EnvDTE collections are 1-based, so the loop runs from 1 through Count inclusive.
				for (int i = 1; i <= VSObject.Solution.Projects.Count; i++)
				{
					EnvDTE.Project VSPrj = VSObject.Solution.Projects.Item(i);

					//Exclude unmodeled projects
					if (VSPrj.Kind == "{67294A52-A4F0-11D2-AA88-00C04F688DDE}")
					{
						continue;
					}
					
					string sProjectFile = VSPrj.FileName;
					// Projects with no file name are skipped before any path is derived from them.
					if (string.IsNullOrEmpty(sProjectFile)) continue;					
					//Project name
					Prj.Name = VSPrj.Name;
					//Project file
					Prj.ProjectFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(sProjectFile), System.IO.Path.GetFileName(VSPrj.UniqueName));
					//Project type
					Prj.ProjectType = VSProject.GetProjectType(Prj.ProjectFile);
					//Project language
					Prj.ProjectLanguage = VSProject.GetProjectLanguage(Prj.ProjectFile);
					//Project path
					Prj.ProjectPath = System.IO.Path.GetDirectoryName(Prj.ProjectFile);

					//Assembly file
					if ( VSProject.HasAssemblyOutput(Prj.ProjectType, Prj.ProjectLanguage) )
					{
						// The output file name comes from the project properties, but the output
						// path comes from the active configuration, so the assembly path follows
						// whichever configuration is currently selected.
						string sOutputFile = VSPrj.Properties.Item("OutputFileName").Value.ToString();
						string sOutputPath = VSPrj.ConfigurationManager.ActiveConfiguration.Properties.Item("OutputPath").Value.ToString();
						// Path.Combine places a relative OutputPath under the project folder, e.g.
						// "C:\src\App" + "bin\Debug\" + "App.dll" gives
						// "C:\src\App\bin\Debug\App.dll"; an absolute OutputPath replaces the
						// project folder entirely.
						Prj.AssemblyFile = Path.Combine(Path.Combine(Prj.ProjectPath, sOutputPath), sOutputFile);
					}
					else
					{
						Prj.AssemblyFile = "";
					}

					// Only web projects read URL and StartPage; every other type gets empty
					// strings, so the reused Prj object never carries web values from an earlier
					// project.
					if (Prj.ProjectType == ProjectType.Web)
					{
						Prj.WebPath = VSPrj.Properties.Item("URL").Value.ToString();
						Prj.WebStartPage = VSPrj.ConfigurationManager.ActiveConfiguration.Properties.Item("StartPage").Value.ToString();
					}
					else
					{
						Prj.WebPath = "";
						Prj.WebStartPage = "";
					}
					
					PrjArr = base.addProjectToArray(PrjArr, Prj);
				}
				return PrjArr;
			}
		}

		public override void WriteToVSOutputPane(string title, string text)
		{
			// Every pane this add-in writes to carries the same prefix, so a caller's title
			// "Results" becomes "CYVETO Health Auditor: Results", and that full name is what
			// existing panes are matched against.
			title = "CYVETO Health Auditor: " + title;

			Window win = VSObject.Windows.Item(EnvDTE.Constants.vsWindowKindOutput);
			win.Visible = true;
			// An auto-hidden output window is given focus so that it comes into view; a docked one
			// is only made visible.
			if (win.AutoHides) win.SetFocus();
            
			OutputWindow op = (OutputWindow)win.Object;
			OutputWindowPane pane = null;
			// An existing pane with the same title is reused and cleared, so each call replaces
			// the earlier output under that title instead of appending to it; the first match ends
			// the search.
			for (int i = 1, paneCount = op.OutputWindowPanes.Count; i <= paneCount; i++)
			{
				if (op.OutputWindowPanes.Item(i).Name == title)
				{
					pane = op.OutputWindowPanes.Item(i);
					pane.Clear();
					break;
				}
			}
			if (pane == null) pane = op.OutputWindowPanes.Add(title);
			pane.Activate();
            
			// The text is written exactly as given, with no line break added.
			pane.OutputString(text);
		}

		public override bool IsAllDocumentSaved
		{
			get
			{
				// Returns false at the first unsaved document; with no open documents it returns
				// true.
				foreach (EnvDTE.Document d in VSObject.Documents)
				{
					if (d.Saved == false) return false;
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

		public override VSVersion GetVSVersion
		{
			get
			{
				return VSVersion.Vs2003;
			}
		}

        public override bool HasSolution
        {
            get
            {
                return VSObject.Solution.IsOpen;
            }
        }

        private bool hasSolutionItems
        {
            get
            {
                // Returns true as soon as any top-level project has this fixed Kind value.
                // AddSolutionItems uses the result to choose between inserting a new section and
                // extending an existing one.
                for (int i = 1; i <= VSObject.Solution.Projects.Count; i++)
                {
                    EnvDTE.Project project = (EnvDTE.Project)VSObject.Solution.Projects.Item(i);
                    if (project.Kind == "{66A26720-8FB5-11D2-AA7E-00C04F688DDE}")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

		public override void AddSolutionItems(string[] files)
		{
            //create file list
            ArrayList fileList = new ArrayList();
            // Captured once, before the solution is closed, because the same answer later decides
            // which rewrite of the solution text is used.
            bool solutionHasItems = hasSolutionItems;

            if (solutionHasItems == true)
            {
                //remove existing file from list
                EnvDTE.Project project = (EnvDTE.Project)VSObject.Solution.Item("<SolnItems>");
                // The names already listed under "<SolnItems>" are copied into an array so that
                // requested files already present can be filtered out; item indexes are 1-based,
                // hence i + 1.
                string[] existingFiles = new string[project.ProjectItems.Count];
                for (int i = 0; i < project.ProjectItems.Count; i++)
                {
                    existingFiles[i] = project.ProjectItems.Item(i + 1).Name;
                }
                foreach (string file in files)
                {
                    if (Array.IndexOf(existingFiles, file) == -1)
                    {
                        fileList.Add(file);
                    }

                }
            }
            else
            {
                //add all required projects
                fileList.AddRange(files);
            }

            // With nothing new to add, the solution stays open and its file is not touched.
            if (fileList.Count == 0)
            {
                return;
            }

			//reset file list after closing solution
			string solutionPath = VSObject.Solution.FileName;
			// The path is taken first because it is needed to read, rewrite and reopen the file.
			// Saving everything and closing with save makes the file on disk current before its
			// text is replaced.
			VSObject.ExecuteCommand("File.SaveAll", "");
			VSObject.Solution.Close(true);
			bool backupCreated = false;

			//add Solution Items to solution file
			try
			{
                //get the solution file content
                TextReader solutionFileReader = File.OpenText(solutionPath);
                string solutionContent = solutionFileReader.ReadToEnd();
                solutionFileReader.Close();

                //add new project info
                Regex solutionItemsRegex;
                string projectString;
                if (solutionHasItems == false)
                {
                    // With no existing section, a new SolutionItems block is inserted in place of
                    // EndGlobal and the character after it. \W requires a non-word character after
                    // EndGlobal, so text ending exactly at "EndGlobal" has no match and is written
                    // back unchanged.
                    solutionItemsRegex = new Regex(@"EndGlobal\W");
                    projectString = "\tGlobalSection(SolutionItems) = postSolution" + Environment.NewLine;
                    foreach (IAuditProvider provider in AuditProviderHelper.AuditProviders)
                    {
                        // Only names equal to some provider's ProjectName are written, each as
                        // "name = name". Entries in fileList that match no provider are left out
                        // of the file but still appear in the message below.
                        if (fileList.Contains(provider.ProjectName) == true)
                        {
                            projectString += "\t\t" + provider.ProjectName + " = " + provider.ProjectName + Environment.NewLine;
                        }
                    }
                    projectString += "\tEndGlobalSection" + Environment.NewLine;
                    projectString += "EndGlobal";
                }
                else
                {
                    // With an existing section, its header is replaced by itself followed by the
                    // new entries, so the new entries become the first lines of that section. The
                    // tab before the header stays in place because it lies outside the match.
                    solutionItemsRegex = new Regex(@"GlobalSection\(SolutionItems\)\s=\spostSolution");
                    projectString = "GlobalSection(SolutionItems) = postSolution" + Environment.NewLine;
                    foreach (IAuditProvider provider in AuditProviderHelper.AuditProviders)
                    {
                        if (fileList.Contains(provider.ProjectName) == true)
                        {
                            projectString += "\t\t" + provider.ProjectName + " = " + provider.ProjectName + Environment.NewLine;
                        }
                    }
                }

                // Regex.Replace rewrites every match, not only the first.
                solutionContent = solutionItemsRegex.Replace(solutionContent, projectString);

				//write the solution file for backup
                if (File.Exists(solutionPath + ".bak") == true)
                {
                    // The old backup's attributes are reset before it is deleted, since a
                    // read-only file cannot be deleted.
                    File.SetAttributes(solutionPath + ".bak", FileAttributes.Normal);
                    File.Delete(solutionPath + ".bak");
                }
                // The current file becomes the backup that the catch block moves back if a later
                // step fails.
                File.Move(solutionPath, solutionPath + ".bak");
                backupCreated = true;

                //write the new solution file
                TextWriter solutionFileWriter = File.CreateText(solutionPath);
                solutionFileWriter.Write(solutionContent);
                solutionFileWriter.Flush();
                solutionFileWriter.Close();

                //reopen the solution
                VSObject.Solution.Open(solutionPath);

                //show message on screen
                if (fileList.Count > 0)
                {
                    // Builds one " * name" line per newly requested file for the confirmation
                    // shown by Core.ShowAddProject.
                    string strProject = string.Empty;
                    foreach (string file in fileList)
                    {
                        strProject += " * " + file + Environment.NewLine;
                    }
                    Core.ShowAddProject(fileList.Count, strProject);
                }
			}
			catch (Exception ex)
			{
                //restore the solution file if anything wrong
                if (backupCreated == true && File.Exists(solutionPath + ".bak") == true)
                {
                    // Any solution file already present is cleared of attributes and removed so
                    // the backup can be moved back under the original name.
                    if (File.Exists(solutionPath) == true)
                    {
                        File.SetAttributes(solutionPath, FileAttributes.Normal);
                        File.Delete(solutionPath);
                    }
                    File.Move(solutionPath + ".bak", solutionPath);
                }

                //reopen the solution
                VSObject.Solution.Open(solutionPath);

                //display error message
                Business.Common.ShowErrorMessage("Error occured while creating Auditor Project files. You solution will be restored.");
				// The user is told first and the exception is then published. It is not rethrown,
				// so the caller sees a normal return.
				ExceptionManager.Publish(ex);
			}
		}

        #endregion
        
    }
}
