/*
 * Checks the IDE state before an audit, opens the options window, and registers the providers'
 * project files and editor associations. ExecuteAudit is the entry point: CheckVS confirms a saved
 * solution, its configuration file and at least one provider. Then either the options window opens
 * in audit mode or AuditHelper.Audit runs directly. Closing the options window with OK registers
 * the project files and, in audit mode, starts the audit without the start dialog. All state lives
 * in the shared singleton forms, the configuration and ConnectHelper.VSInstance.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Collections.Specialized;

using CYVETO.HealthAuditor.Common;
using CYVETO.HealthAuditor.Business;
using CYVETO.HealthAuditor.WindowsUI;

using C = CYVETO.HealthAuditor.Business.Common;

using Microsoft.Win32; // for the RegistryKey class
using CYVETO.Framework.WindowsUI;


namespace CYVETO.HealthAuditor.BaseVSAddIn
{
    /// <summary>
    /// This class cannot be inherited.
    /// </summary>
    public sealed class Core
    {
        private Core()
        { }

        /// <summary>
        /// Fills the given list with providers whose options validate; a provider with null options
        /// is neither added nor reported. At the first failing provider it shows an error, opens
        /// options on that provider's tab and returns false, leaving the list partly filled.
        /// </summary>
        public static bool CheckAuditorsSettings(ArrayList checkedAuditProviders)
        {
            foreach (IAuditProvider auditProvider in AuditProviderHelper.AuditProviders)
            {
                StringDictionary sd = C.GetAllOptionsItems(auditProvider);

                if (sd!=null)
                {
                    if (auditProvider.ValidateOptions(sd))
                    {
                        checkedAuditProviders.Add(auditProvider);
                    }
                    else
                    {
                        MessageBox.Show("Please check your options settings and try again."
                            , C.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        OptionsForm.GetInstance.TabPageToFocus = auditProvider.AuditProviderName;
                        Core.OpenOptionsWindow();
                        return false;
                    }
                }
            }
            return true;
        }

        public static void ShowAddProject(int addedFiles, string projectFiles)
        {
            AddProjectFilesForm.GetInstance.SetMessage(addedFiles, projectFiles);
            AddProjectFilesForm.GetInstance.ShowDialog();
        }

        public static void OpenOptionsWindow()
        {
            // Without a saved .sln there is no folder for the solution configuration files, so the
            // window is not shown. This call also sets those file paths.
            if (ConnectHelper.VSInstance.HasSolution && (!ConnectHelper.VSInstance.HasSolutionSlnFile()))
            {
                MessageBoxHelper.ShowInformation(null
                    , "Please save your project(s) with a solution file (.sln) and try again.");
                return;
            }

            OptionsForm.GetInstance.SolutionName = ConnectHelper.VSInstance.GetSolutionName;
            OptionsForm.GetInstance.Projects = ConnectHelper.VSInstance.GetProjects;
            OptionsForm.GetInstance.VSVersion = ConnectHelper.VSInstance.GetVSVersion;
            OptionsForm.GetInstance.HasSolutionFile = ConnectHelper.VSInstance.HasSolutionSlnFile();
            OptionsForm.GetInstance.SolutionPath = ConnectHelper.VSInstance.GetSolutionPath;
            OptionsForm.GetInstance.ShowInTaskbar = false;

            OptionsForm.GetInstance.ShowDialog();

            // The result is reset so a later showing does not reuse OK. Project files are added
            // only when a .sln exists. In audit mode the audit starts at once with the start
            // dialog skipped, and audit mode is then turned off.
            if (OptionsForm.GetInstance.SingletonDialogResult == DialogResult.OK)
            {
                OptionsForm.GetInstance.SingletonDialogResult = DialogResult.None;
                if (ConnectHelper.VSInstance.HasSolutionSlnFile()) {
                    Core.AddProjectFilesToSolution();
                }
                    
                if (OptionsForm.GetInstance.IsAuditMode)
                {
                    AuditHelper.Audit(true);
                    OptionsForm.GetInstance.IsAuditMode = false;
                }
            }
        }

        /// <summary>
        /// Checks run in this order: a solution is loaded, it has a .sln (which also sets the
        /// configuration paths), the solution configuration file exists or is created, at least one
        /// provider is installed, and open documents are saved. Only reaching the end returns true.
        /// </summary>
        public static bool CheckVS()
        {
            if (ConnectHelper.VSInstance.HasSolution)
            {
                if(ConnectHelper.VSInstance.HasSolutionSlnFile())
                {
                    if (!C.IsSolutionXmlExists())
                        C.CreateEmptyXml(CYVETO.HealthAuditor.Business.Configuration.SolutionXmlFilename);

                    if (AuditProviderHelper.AuditProviders.Length == 0)
                    {
                        MessageBox.Show("No applicable tools installed.", C.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        OptionsForm.GetInstance.TabPageToFocus = "Options";
                        OpenOptionsWindow();
                        return false;
                    }

                    // Answering No still returns true, so the audit proceeds without saving.
                    if (!ConnectHelper.VSInstance.IsAllDocumentSaved)
                    {
                        DialogResult dr = MessageBox.Show("Not all files in this solution are saved, do you want to perform 'Save All' now?", C.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if(dr == DialogResult.Yes)
                        {
                            ConnectHelper.VSInstance.SaveAllDocument();
                        }
                    }

                    return true;
                }
                else 
                {
                    MessageBox.Show("Please save your project(s) with a solution file (.sln) and try again.", C.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show("No solution loaded.", C.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return false;
        }

        /// <summary>
        /// Returns true as soon as one provider and one stored row pass
        /// CheckProjectWithAuditProvider against the live project list. An empty scan list returns
        /// false without reading the projects.
        /// </summary>
        public static bool HasProjectsToScan()
        {
            ProjectsToScanDataSet.ProjectsDataTable projectList = CYVETO.HealthAuditor.Business.Configuration.ReadProjectsToScanXml(CYVETO.HealthAuditor.Business.Configuration.SolutionScanListXmlFilename);

            if (projectList.Rows.Count >= 1)
            {
                Project[] projects = ConnectHelper.VSInstance.GetProjects;

                foreach (IAuditProvider provider in AuditProviderHelper.AuditProviders)
                {
                    foreach (ProjectsToScanDataSet.ProjectsRow projectRow in projectList.Rows)
                    {
                        if (C.CheckProjectWithAuditProvider(projects, provider.AuditProviderName, projectRow))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the editor association for one file extension of the given IDE version under the
        /// current user's registry. Any other version throws NotSupportedException, which also
        /// stops AddProjectFilesToSolution before items are added. For example, extension .xyz and
        /// program C:\Tools\aud.exe give Default Editors\.xyz with Custom = aud.exe and a subkey
        /// aud.exe whose default value is the full path.
        /// </summary>
        private static void associateFile(VSVersion version, string projectFileExtension, string programPath)
        {
            string registryKey;

            //get the document/application association key based on the Microsoft Visual Studio version on the target computer
            switch (version)
            {
                case VSVersion.VSDotNet2003:
                    //Microsoft Visual Studio .NET
                    registryKey = "Software\\Microsoft\\VisualStudio\\7.1\\Default Editors";
                    break;
                case VSVersion.VSDotNet2005:
                    //Microsoft Visual Studio 2005
                    registryKey = "Software\\Microsoft\\VisualStudio\\8.0\\Default Editors";
                    break;
                default:
                    throw new NotSupportedException();
            }

            string programName = Path.GetFileName(programPath);

            RegistryKey regFilesKey;

            //Create or open Software\\Microsoft\\VisualStudio\\7.1\\Default Editors.
            regFilesKey = Registry.CurrentUser.CreateSubKey(registryKey);
            try
            {
                //Create or open Software\\Microsoft\\VisualStudio\\7.1\\Default Editors\\".vb"
                using (RegistryKey extensionRegKey = regFilesKey.CreateSubKey(projectFileExtension))
                {
                    extensionRegKey.SetValue("Custom", programName);
                    extensionRegKey.SetValue("Type", 2);
                }

                //Create the subkey to the document/application association key.
                using (RegistryKey extensionRegKey = regFilesKey.CreateSubKey(projectFileExtension + @"\" + programName))
                {
                    extensionRegKey.SetValue("", programPath);
                }
            }
            finally
            {
                regFilesKey.Close();
            }
        }

        /// <summary>
        /// Project files are created in the solution folder first, then each provider's extension
        /// is associated, and only then are the files added. An exception in either earlier step
        /// leaves the files out of the solution.
        /// </summary>
        public static void AddProjectFilesToSolution()
        {
            //create associtation between project file and audit tool
            string[] files = AuditProviderHelper.CreateProjectFiles(
                System.IO.Path.GetDirectoryName(ConnectHelper.VSInstance.GetSolutionPath), ConnectHelper.VSInstance.GetProjects);

            foreach (IAuditProvider provider in AuditProviderHelper.AuditProviders)
            {
                associateFile(ConnectHelper.VSInstance.GetVSVersion, provider.ProjectFileExtension, provider.ProgramPath);
            }
            
            //add the project files to solution
            ConnectHelper.VSInstance.AddSolutionItems(files);
        }

        public static void ExecuteAudit()
        {
            if (Core.CheckVS())
            {
                // A missing scan list or no matching project sends the user to options in audit
                // mode, where OK starts the audit; the flag is cleared afterwards whatever the
                // user chose. Otherwise the start dialog is shown only when
                // ShouldShowProjectsToScan is set.
                if (!C.IsSolutionScanListXmlExists() || !HasProjectsToScan())
                {
                    CYVETO.HealthAuditor.WindowsUI.OptionsForm.GetInstance.IsAuditMode = true;
                    Core.OpenOptionsWindow();
                    CYVETO.HealthAuditor.WindowsUI.OptionsForm.GetInstance.IsAuditMode = false;
                }
                else
                {
                    AuditHelper.Audit(!CYVETO.HealthAuditor.Business.Configuration.ShouldShowProjectsToScan);
                }
            }
        }
    }
}
