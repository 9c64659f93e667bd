/*
 * Connects a code-auditing tool to the host's audit-provider interface: fixed properties describe
 * the tool, its project types and its project file name, while the remaining methods supply an
 * options page and a tutorial button, check options, run audits and write project files.
 * ProgramPath finds the tool's executable from the registry, then next to this assembly, then in a
 * fixed install folder. Execute packs the selected projects into a DataSet and hands it, with the
 * options, to an executor created in a new AppDomain. It polls that domain for a completion flag
 * and then reads rule counts back from the XML report.
 */
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Security.Permissions;
using CYVETO.Framework.WindowsUI;
using CYVETO.HealthAuditor.Common;
using CYVETO.CodeAuditor.Common;
using CYVETO.CodeAuditor.Data;
using Microsoft.Win32;

namespace CYVETO.CodeAuditor.VSAddIn
{
    public class VSAddInMain:IAuditProvider
    {
        #region Variables

        /// <summary>
        /// Registry value name that holds the install folder, read under subKey by
        /// ReadRegistrationKey.
        /// </summary>
        string regKey = "InstallationLocation";
        /// <summary>
        /// The registry hive that ReadRegistrationKey opens subKey under.
        /// </summary>
        RegistryKey baseRegistry = Registry.LocalMachine;
        string subKey = @"SOFTWARE\CYVETO\CYVETO Code Auditor\";

        #endregion

        #region Instantiation

        public VSAddInMain()
        {
        }
        #endregion

        #region Properties

        public ProjectType[] DefaultProjectType
        {
            get { return new ProjectType[] { ProjectType.CSharp, ProjectType.CSharpWebSite, ProjectType.VB, ProjectType.VBWebSite }; }
        }

        public string ProjectName
        {
            get
            { return "codeauditor.TorteRia"; }
        }

        public string ProgramPath
        {
            get
            {
                // A null or empty result, from a missing key, a missing value or a read error,
                // falls through to the file-system probes below.
                string appPath = ReadRegistrationKey(regKey);;
                if (!string.IsNullOrEmpty(appPath))
                {
                    // The registry-derived path is returned without checking that the executable
                    // exists there.
                    return System.IO.Path.Combine(appPath, "TorteRia.exe");
                }
                else
                {
                    // Second choice: an executable placed in the same folder as this add-in
                    // assembly.
                    string dllPath = System.IO.Path.GetDirectoryName(Assembly.GetAssembly(this.GetType()).Location);
                    string exePath = System.IO.Path.Combine(dllPath, "TorteRia.exe");
                    if (System.IO.File.Exists(exePath)) return exePath;

                    // Last choice is a fixed standard install location; if that is also missing,
                    // the property throws rather than returning null.
                    string standardPath = @"C:\Program Files\CYVETO Code Auditor\TorteRia.exe";
                    if (System.IO.File.Exists(standardPath)) return standardPath;

                    throw new FileNotFoundException("Code Auditor could not be detected, this might be caused by corrupted or invalid installation. Please reinstall Code Auditor and try again.");


                }
            }
        }

        public string ProjectFileExtension
        {
            get { return "TorteRia"; }
        }

        public AuditTarget AuditTarget
        {
            get { return AuditTarget.Project; }
        }

        public bool HasOwnProcessScreen
        {
            get { return true; }
        }

        public bool HasOutputToVSOutputWindow
        {
            get { return true; }
        }

        public string AuditProviderName
        {
            get { return "Code Auditor"; }
        }

        #endregion

        #region IAuditProvider Members

        public VSButton[] GetToolbarButtons()
        {
            // Exactly one button is returned, and its Text must match the case label in
            // OnToolbarButtonClicked or clicks on it do nothing.
            VSButton[] toolbarButtons = new VSButton[1];
            VSButton btnTutorial = new VSButton();
            btnTutorial.Text = "Code Auditor Tutorial";
            btnTutorial.ImageID = 983;
            toolbarButtons[0] = btnTutorial;

            return toolbarButtons;
        }

        /// <summary>
        /// Gets AuditProviderOptionsPageBase entries for Options sections in HA window
        /// </summary>
        /// <returns>An array of AuditProviderOptionsPageBase for all the UI controls</returns>
        public AuditProviderOptionsPageBase[] GetUIControls()
        {
            AuditProviderOptionsPageBase[] pages = new AuditProviderOptionsPageBase[1];

            pages[0] = new OptionsUI();
            return pages;
        }

        /// <summary>
        /// After clicking the tutorial button it will redirect the user to the url
        /// </summary>
        /// <param name="buttonText">Button name.</param>
        public void OnToolbarButtonClicked(string buttonText)
        {
            switch (buttonText)
            {
                // Button text that matches no case is ignored.
                case "Code Auditor Tutorial": global::CYVETO.CodeAuditor.WindowsUI.Common.Open("http://www.tutorials.example/CodeAuditor/Tutorial.aspx"); break;
            }
        }

        /// <summary>
        /// Validates the options, checks if there is a valid reportpath.
        /// </summary>
        /// <param name="options">String dictionary containing keys and values.</param>
        /// <returns>True if valid false if not</returns>
        public bool ValidateOptions(StringDictionary options)
        {
            string path = options["ReportPath"];

            // An empty ReportPath is valid because Execute then writes the report under the
            // application's default output folder; a non-empty path must name an existing
            // directory.
            if (path != "")
            {
                if (!Directory.Exists(path))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Execute function will call relevant function based on the audit type and return the audited result.
        /// </summary>
        /// <param name="options">A stringcollection of options.</param>
        /// <param name="selectedProjects">Selected projects.</param>
        public ExecuteResult Execute(StringDictionary options, Project[] selectedProjects, string solutionLocation)
        {
            string jobName = options["JobName"];
            string outputPath = options["ReportPath"];
            // Only the exact, case-sensitive string "True" enables email, so "true" or a missing
            // key gives false.
            bool shouldSendEmail = string.Equals(options["Email"], "True");
            // Create DstScan and pass it at the execution time.
            DataSet DstScan = new DataSet("CodeAuditorAddin");
            DstScan.Tables.Add("ProjectToScan");
            DstScan.Tables["ProjectToScan"].Columns.Add("Project");
            DstScan.Tables["ProjectToScan"].Columns.Add("Location");
            DstScan.Tables["ProjectToScan"].Columns.Add("ProjectFile");
            foreach (Project proj in selectedProjects)
            {
                // One row per selected project; with no projects the table is simply empty and is
                // still passed to the executor.
                DstScan.Tables["ProjectToScan"].Rows.Add(new object[] { proj.Name, proj.ProjectPath, proj.ProjectFile });
            }
            string reportFilePath;
            if (outputPath == string.Empty)
            {
                // Default location, e.g. JobName "Nightly" gives ApplicationOutputPath +
                // "Reports/Nightly - Standard Report.xml", with illegal file-name characters
                // removed from the job name.
                reportFilePath = Path.Combine(Path.Combine(BaseConfiguration.ApplicationOutputPath, "Reports"), CommHelper.StripIllegalCharacters(jobName) + " - Standard Report.xml");
            }
            else
            {
                // E.g. ReportPath "D:\Out" and JobName "Nightly" give "D:\Out\Nightly - Standard
                // Report.xml", with illegal file-name characters removed from the job name.
                reportFilePath = Path.Combine(outputPath, CommHelper.StripIllegalCharacters(jobName) + " - Standard Report.xml");
            }
            Assembly myAssembly = Assembly.GetAssembly(this.GetType());
            string myAssemblyPath = myAssembly.Location;
            // The new domain is named after the assembly file, "Auditor" in the example above.
            string domainName = Path.GetFileNameWithoutExtension(myAssemblyPath);
            AppDomainSetup setup = new AppDomainSetup();
            // Pointing the base and probing paths at this assembly's folder lets the new domain
            // load this assembly and its dependencies from there.
            setup.ApplicationBase = Path.GetDirectoryName(myAssemblyPath);
            setup.PrivateBinPath = Path.GetDirectoryName(myAssemblyPath);
            setup.PrivateBinPathProbe = Path.GetDirectoryName(myAssemblyPath);
            setup.ConfigurationFile = Path.Combine(System.IO.Path.GetDirectoryName(myAssemblyPath), "app.config");// this is not required but just in case of any extra option need to be passed..
            AppDomain executionAppDomain = AppDomain.CreateDomain(domainName, null, setup);
            ExecuteResult result = new ExecuteResult();
            try
            {
                // These SetData values must be stored before CreateInstance, since the executor is
                // constructed in the new domain immediately afterwards and reads its inputs from
                // there.
                executionAppDomain.SetData("JobName", jobName);
                executionAppDomain.SetData("DstScan", DstScan);
                executionAppDomain.SetData("ReportOutputDirectory", outputPath);
                executionAppDomain.SetData("SolutionLocation", solutionLocation);
                executionAppDomain.SetData("ShouldSendEmail", shouldSendEmail);
                // Creating the executor by type name runs its constructor inside the isolated domain.
                executionAppDomain.CreateInstance(myAssembly.FullName, new CodeAuditorExecutor().GetType().FullName);
                // Polls until the executor sets the completion flag, pumping Windows messages so the
                // host UI stays responsive meanwhile.
                while (executionAppDomain.GetData("IsCompletedSuccessfully") == null)
                    Application.DoEvents();
                // A non-null flag is cast to bool, so the executor must store a boolean under this
                // name.
                result.ExecutedSuccessfully = (bool)executionAppDomain.GetData("IsCompletedSuccessfully");
                result.GeneratedReportPath = reportFilePath;
                if (HasOutputToVSOutputWindow)
                    result.VSOutputText = (string)executionAppDomain.GetData("VSOutput");
            }
            finally
            {
                AppDomain.Unload(executionAppDomain);
            }
            // The report is parsed only after unloading, whether or not the run succeeded; a
            // missing report gives zero counts.
            result.Result = GetAuditResult(reportFilePath);
            return result;

        }

        /// <summary>
        /// Builds the audit result from the result xml.
        /// </summary>
        /// <param name="reportPath">The result xml path.</param>
        /// <returns>A new audit result.</returns>
        private AuditResult GetAuditResult(string reportPath)
        {
            AuditResult result = new AuditResult();
            try
            {
                DataSet ds = new DataSet();
                ds.ReadXml(reportPath);

                // Each count comes from the first row of the report's Summary table.
                result.RulesCount = Int32.Parse(ds.Tables["Summary"].Rows[0]["RuleCount"].ToString());
                result.RunRules = Int32.Parse(ds.Tables["Summary"].Rows[0]["ExecutedRules"].ToString());
                result.FailedRules = Int32.Parse(ds.Tables["Summary"].Rows[0]["FailedRules"].ToString());
            }
            catch
            {
                // Any failure, such as a missing file, a missing Summary table or a non-numeric
                // value, resets all three counts to zero instead of propagating.
                result.FailedRules = 0;
                result.RulesCount = 0;
                result.RunRules = 0;
            }
            return result;
        }
        #region IAuditProvider Members

        /// <summary>
        /// Gets the address of the registration key location. 
        /// It gets the registry key and try to get the value for particular key name. 
        /// It returns null if the key does not exist or cannot be read.
        /// </summary>
        /// <param name="KeyName">Registry key name</param>
        /// <returns>Value of the registry key</returns>
        string ReadRegistrationKey(string KeyName)
        {
            RegistryKey rk = baseRegistry;
            // Opens subKey read-only under baseRegistry; a missing subkey yields null.
            RegistryKey sk1 = rk.OpenSubKey(subKey);
            // If the RegistrySubKey doesn't exist -> (null)
            if (sk1 == null)
            {
                return null;
            }
            else
            {
                try
                {   // If the RegistryKey exists I get it value   -> (null)
                    // The value name is upper-cased before lookup; a missing value gives null,
                    // which the cast keeps as null.
                    return (string)sk1.GetValue(KeyName.ToUpper());
                }
                catch (System.Security.SecurityException ex)
                {
                    // Each caught read error is shown to the user and then treated as a missing
                    // value, so ProgramPath falls back to its file-system probes.
                    MessageBoxHelper.ShowError(null, ex.Message);
                    return null;
                }
                catch (ObjectDisposedException ex)
                {
                    MessageBoxHelper.ShowError(null, ex.Message);
                    return null;
                }
                catch (IOException ex)
                {
                    MessageBoxHelper.ShowError(null, ex.Message);
                    return null;
                }
                catch (UnauthorizedAccessException ex)
                {
                    MessageBoxHelper.ShowError(null, ex.Message);
                    return null;
                }
                finally
                {
                    sk1.Close();
                }
            }
        }

        /// <summary>
        /// Create the project file 
        /// </summary>
        /// <param name="options">List of options</param>
        /// <param name="projs">Project List</param>
        /// <param name="solutionPath">Absolute path of the solution file</param>
        /// <returns>True if successfully created; otherwise returns false</returns>
        public bool CreateProjectFile(StringDictionary options, Project[] projs, string solutionPath)
        {
            // The project file is named with the same string as ProjectName and placed directly in
            // solutionPath.
            string projPath = Path.Combine(solutionPath, "codeauditor.TorteRia");
            if (File.Exists(projPath))
            {
                // An existing read-only file is left untouched and reported as failure; a writable
                // one is overwritten by WriteXml below.
                if ((File.GetAttributes(projPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    return false;
            }

            CodeAuditorArgsDataSet dsArgs = new CodeAuditorArgsDataSet();
            // Writes a single Args row whose only per-call values are the job name and the
            // configured database path; the other arguments are fixed.
            dsArgs.Args.AddArgsRow(
                options["JobName"],
                string.Empty,
                string.Empty,
                false,
                CodeAuditorConfiguration.Instance.DbPath,
                true,
                string.Empty);

            dsArgs.WriteXml(projPath);

            return true;
        }

        #endregion
        #endregion
    }
}
