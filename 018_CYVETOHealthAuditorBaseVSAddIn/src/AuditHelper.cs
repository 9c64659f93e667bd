/*
 * Runs a whole audit: it checks provider options, asks which projects to scan, runs each provider
 * in turn, and can then post statement counts and scores to the ranking service before the closing
 * dialog. runAuditor fills the static lists of AuditResultHelper with reports, pass rates and
 * output text. StartAudit reads the pass rates, and finishAudit shows or opens the results and
 * then clears all three lists, so the lists hold data only between a run's start and its finish.
 * Calls go Audit, StartAudit, runAuditor for each provider, then finishAudit, and
 * ConnectHelper.VSInstance must already be set.
 */
using System;

using System.Windows.Forms;
using System.Collections;

using CYVETO.HealthAuditor.Common;
using CYVETO.HealthAuditor.Business;
using CYVETO.HealthAuditor.WindowsUI;
using CYVETO.HealthAuditor.DataRetrieval;
using CYVETO.HealthAuditor.ProjectAnalyzer;

using C = CYVETO.HealthAuditor.Business.Common;

namespace CYVETO.HealthAuditor.BaseVSAddIn
{
    public sealed class AuditHelper
    {
        /// <summary>
        /// Created afresh by each StartAudit call and used only by the ranking-service block of
        /// that call.
        /// </summary>
        static DataRetrievalFactory m_BusinessServiceFactory;

        /// <summary>
        /// StartAudit runs only when every provider with options validates them. On the first
        /// failure, CheckAuditorsSettings has already opened the options window and nothing runs.
        /// </summary>
        public static void Audit(bool shouldStartWithoutAsking)
        {
            ArrayList validatedAuditProviders = new ArrayList();
            if (Core.CheckAuditorsSettings(validatedAuditProviders))
            {
                AuditHelper.StartAudit(validatedAuditProviders, shouldStartWithoutAsking);
            }
        }

        public static void StartAudit(ArrayList auditProviderList, bool startWithoutAsking)
        {
            m_BusinessServiceFactory = DataRetrievalFactory.GetDataRetrievalFactory();

            // The start dialog receives the live project list from the IDE before it is shown.
            StartForm.GetInstance.Projects =ConnectHelper.VSInstance.GetProjects;
            StartForm.GetInstance.SolutionName = ConnectHelper.VSInstance.GetSolutionName;
            if (!startWithoutAsking)
            {
                StartForm.GetInstance.ShowDialog();
            }

            // When startWithoutAsking is true, the singleton's dialog result is never read.
            if (startWithoutAsking || StartForm.GetInstance.SingletonDialogResult == DialogResult.OK)
            {
                // The form is a singleton, so its OK is reset here; otherwise it would stay on the
                // shared instance for the next run.
                StartForm.GetInstance.SingletonDialogResult = DialogResult.None;

                // Providers run one after another in list order, each adding its own entries to
                // the AuditResultHelper lists.
                foreach (IAuditProvider auditProvider in auditProviderList)
                {
                    AuditHelper.runAuditor(auditProvider);
                }

                // The ranking step runs only when some recorded pass rate is nonzero. Since
                // runAuditor records rates only for the provider named "Code Auditor", other
                // providers never trigger it.
                bool showStatementCount = false;
                foreach (AuditResultHelper.Result result in AuditResultHelper.ResultList)
                {
                    if (result.PassedPercent != 0)
                        showStatementCount = true;
                }

                //Check Statement Count
                if (showStatementCount && CYVETO.HealthAuditor.Business.Configuration.ShouldCallWebService)
                {
                    int allResult = 0;
                    // The outer try makes sure the progress form closes. The inner catch writes
                    // any counting or service failure to the console, so the audit still reaches
                    // finishAudit.
                    try
                    {
                        try
                        {
                            C.ShowProgressForm("Checking project size and result");
                            // GetAllResult is read right after CheckSelectedProjects has run; a
                            // zero total skips every service call.
                            StatementCounter.CheckSelectedProjects();
                            allResult = StatementCounter.GetAllResult;

                            if (allResult != 0)
                            {
                                double codeAuditorScore = 0;

                                // Registers the scan with the solution name, statement total and
                                // current time; the returned ID keys the rank lookup and every
                                // score posted below.
                                int scanID = m_BusinessServiceFactory.CreateScansService().NewScanEntry(ConnectHelper.VSInstance.GetSolutionName, allResult, DateTime.Now);
                                int scanRank = m_BusinessServiceFactory.CreateScansService().GetStatementCountRankByScanID(scanID);
                                int toolRank = 0;

                                foreach (AuditResultHelper.Result result in AuditResultHelper.ResultList)
                                {
                                    if (result.PassedPercent != 0 && result.AuditProviderName == "Code Auditor")
                                    {
                                        // The score is the statement total weighted by the pass
                                        // rate, rounded to two decimals through the "#.##" format.
                                        // For example, 1200 statements at 87.5 give 1050, and 333
                                        // at 33.33 give 110.9889, which becomes 110.99.
                                        double currentScore = Double.Parse((allResult * (result.PassedPercent / 100)).ToString("#.##"));

                                        // Scores of all matching results are summed for the
                                        // summary, while the service receives each one separately.
                                        codeAuditorScore += currentScore;

                                        int toolID = m_BusinessServiceFactory.CreateAuditToolsService().GetAuditToolIDbyToolName("CYVETO Code Auditor");
                                        m_BusinessServiceFactory.CreateAuditScanService().NewAuditScore(toolID, scanID, currentScore);

                                        // Overwritten for each matching result, so the summary
                                        // shows the rank from the last one.
                                        toolRank = m_BusinessServiceFactory.CreateAuditToolsService().GetRankbyScanIDAuditToolID(scanID, toolID);
                                    }
                                }

                                // The summary goes to the output pane only when a score was
                                // recorded.
                                if (codeAuditorScore != 0)
                                {
                                    string webServiceResult = String.Format(
                                        "Solution name: {0}" + Environment.NewLine +
                                        "Lines of statement audited: {1}" + Environment.NewLine +
                                        "Statement rank: {2}" + Environment.NewLine +
                                        "Code Auditor score: {3}" + Environment.NewLine +
                                        "Code Auditor rank: {4}",
                                        ConnectHelper.VSInstance.GetSolutionName,
                                        allResult, scanRank, codeAuditorScore, toolRank);

                                    ConnectHelper.VSInstance.WriteToVSOutputPane("Result Summary", webServiceResult);
                                }
                            }

                        }
                        catch (Exception exc)
                        {
                            Console.WriteLine(exc);
                        }
                    }
                    finally
                    {
                        C.CloseProgressForm();
                    }
                }

                // Reached whether the ranking step ran, was skipped or failed, but not when the
                // start dialog was cancelled.
                AuditHelper.finishAudit();
            }
        }

        /// <summary>
        /// Plays the finish sound and shows the finish dialog; on OK it prints the gathered output
        /// and opens the reports as the configuration allows.
        /// </summary>
        static void finishAudit()
        {
            AuditHelper.playSound();
            FinishForm.GetInstance.ShowDialog();

            if (FinishForm.GetInstance.SingletonDialogResult == DialogResult.OK)
            {
                FinishForm.GetInstance.SingletonDialogResult = DialogResult.None;
                if (CYVETO.HealthAuditor.Business.Configuration.ShouldShowResultsAfterAudit)
                {
                    AuditResultHelper.WriteAllToVSOutputPane();
                }
                if (CYVETO.HealthAuditor.Business.Configuration.ShouldOpenReportsAfterAudit)
                {
                    AuditResultHelper.OpenAllReports();
                }
            }

            // Cleared whatever the dialog returned, so results never carry over into the next run.
            AuditResultHelper.ResultList.Clear();
            AuditResultHelper.ReportList.Clear();
            AuditResultHelper.VSOutputList.Clear();
        }

        static void playSound()
        {
            // Any failure to play the sound, such as a missing file, is swallowed so it cannot
            // stop the finish dialog.
            try
            {
                NativeMethods.Play(System.IO.Path.Combine(C.HealthAuditorDllLocation(), "ProcessFinished.wav"));
            }
            catch{}
        }

        /// <summary>
        /// Runs one provider on the projects stored for it in the solution's scan list and records
        /// its report, pass rate and output text. A provider with no stored projects is skipped
        /// without any message.
        /// </summary>
        static void runAuditor (IAuditProvider auditProvider)
        {
            // Rows are filtered by provider name in DataTable expression syntax, where a quote is
            // doubled to stay inside the literal: A'B becomes 'A''B'. A null name is searched for
            // as an empty string.
            ProjectsToScanDataSet.ProjectsRow[] selectedProjectRowList = (ProjectsToScanDataSet.ProjectsRow[])CYVETO.HealthAuditor.Business.Configuration.ReadProjectsToScanXml(CYVETO.HealthAuditor.Business.Configuration.SolutionScanListXmlFilename).Select(
                "AuditProvider = '" + (auditProvider.AuditProviderName ?? string.Empty).Replace("'", "''") + "'");

            if (selectedProjectRowList.Length > 0)
            {
                Project[] selectedProjects = new Project[selectedProjectRowList.Length];

                // Each scan-list row is copied field by field. ProjectType is stored as text and
                // parsed back to the enum, so an unknown name throws here.
                for (int i = 0; i <= selectedProjects.Length - 1; i++)
                {
                    selectedProjects[i].Name = selectedProjectRowList[i].Name;
                    selectedProjects[i].ProjectFile = selectedProjectRowList[i].ProjectFile;
                    selectedProjects[i].ProjectType = (ProjectType)System.Enum.Parse(
                        typeof(ProjectType), selectedProjectRowList[i].ProjectType);
                    selectedProjects[i].ProjectPath = selectedProjectRowList[i].ProjectPath;
                    selectedProjects[i].AssemblyFile = selectedProjectRowList[i].AssemblyFile;
                    selectedProjects[i].WebPath = selectedProjectRowList[i].WebPath;
                    selectedProjects[i].WebStartPage = selectedProjectRowList[i].WebStartPage;
                }

                ExecuteResult result = new ExecuteResult();

                // Providers that show their own progress screen get no extra progress form; the
                // same test in the finally block keeps showing and closing paired.
                if (!auditProvider.HasOwnProcessScreen)
                {
                    C.ShowProgressForm("Running " + auditProvider.AuditProviderName);
                }

                try
                {
                    DateTime startTime = DateTime.Now;
                	result = auditProvider.Execute(
                            C.GetAllOptionsItems(auditProvider),
                            selectedProjects, ConnectHelper.VSInstance.GetSolutionPath);

                    TimeSpan totalTime = DateTime.Now.Subtract(startTime);
                    // The duration is saved as its first eight characters, the hh:mm:ss part, so a
                    // run of 83.4 seconds gives "00:01:23". Nothing is saved if Execute throws.
                    CYVETO.HealthAuditor.Business.Configuration.SaveAuditTime(auditProvider.AuditProviderName, totalTime.ToString().Substring(0, 8));
                }
                catch (Exception ex)
                {
                    //hide the error message for CYVETO Audit Providers
                    if (C.IsCYVETOAuditProvider(auditProvider))
                    {
                        // For providers that pass the check above, the exception leaves StartAudit
                        // too, so the remaining providers, the ranking step and finishAudit are
                        // skipped, so the lists are cleared here instead.
                        AuditResultHelper.ResultList.Clear();
                        AuditResultHelper.ReportList.Clear();
                        AuditResultHelper.VSOutputList.Clear();
                        throw;
                    }
                    else
                    {
                        // Any other provider's failure is shown and the method returns. Nothing is
                        // recorded for it, and the next provider still runs.
                        C.ShowAuditProviderErrorMessage(auditProvider.AuditProviderName, ex);
                        return;
                    }
                }
                finally
                {
                    if (!auditProvider.HasOwnProcessScreen)
                    {
                        C.CloseProgressForm();
                    }
                }

                // A report is listed only if its file exists. Output text is kept whenever the
                // provider writes to the output window, even without a report.
                if (result.ExecutedSuccessfully)
                {
                    if (System.IO.File.Exists(result.GeneratedReportPath))
                    {
                        AuditResultHelper.ReportList.Add(new AuditResultHelper.Report(auditProvider.AuditProviderName, result.GeneratedReportPath));

                        // Only the provider named "Code Auditor" gets a pass rate, and only when
                        // its report file exists.
                        if (auditProvider.AuditProviderName == "Code Auditor")
                        {
                            AuditResultHelper.ResultList.Add(new AuditResultHelper.Result(auditProvider.AuditProviderName,
                                AuditResultHelper.calculatePercentage(result.Result)));
                        }
                    }

                    if (auditProvider.HasOutputToVSOutputWindow)
                    {
                        AuditResultHelper.VSOutputList.Add(new AuditResultHelper.VSOutput(
                            auditProvider.AuditProviderName, result.VSOutputText));
                    }
                }
                else
                {
                    // An unsuccessful run shows a generic error, and no report, rate or output is
                    // kept for it.
                    MessageBox.Show("There was an error while running " + auditProvider.AuditProviderName +
                        "."
                        , C.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
