/*
 * Runs a saved scan job inside a separate application domain and reports back through that
 * domain's data slots. The constructor acts only outside the default domain: it reads the job
 * name, scan data set, report folder, solution location and email flag that the creating domain
 * stored, then runs the scan. runCA finds the named job, disables its stored paths and adds one
 * path for each scan-set project, falling back to the project's folder. It then runs the job under
 * a modal progress form, writes an HTML report and sets VSOutput and IsCompletedSuccessfully.
 * generateVSOutput builds the output-window text listing failed rules and their files.
 */
using System;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using CYVETO.CodeAuditor.Common;
using CYVETO.CodeAuditor.Business;
using CYVETO.Framework.WindowsUI;
using System.IO;
using Path = CYVETO.CodeAuditor.Business.Path;


namespace CYVETO.CodeAuditor.VSAddIn
{
    class CodeAuditorExecutor
    {
        public CodeAuditorExecutor()
        {
            // In the default domain construction does nothing. Elsewhere all five slots must
            // already be set; an unset ShouldSendEmail slot makes the bool unboxing cast throw
            // before the scan starts.
            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                string jobName = (string) AppDomain.CurrentDomain.GetData("JobName");
                DataSet dstScan = (DataSet) AppDomain.CurrentDomain.GetData("DstScan");
                string reportOutputDirectory = (string) AppDomain.CurrentDomain.GetData("ReportOutputDirectory");
                string solutionLocation = (string) AppDomain.CurrentDomain.GetData("SolutionLocation");
                bool shouldSendEmail = (bool) AppDomain.CurrentDomain.GetData("ShouldSendEmail");

                try
                {
                    runCA(jobName, dstScan, reportOutputDirectory, solutionLocation, shouldSendEmail);
                }
                catch (Exception e)
                {
                    // The exception text replaces the output and the flag is set false before
                    // rethrowing, so the calling domain can read both even though the exception
                    // also propagates.
                    AppDomain.CurrentDomain.SetData("VSOutput", e.ToString());
                    AppDomain.CurrentDomain.SetData("IsCompletedSuccessfully", false);
                    throw;
                }
            }
        }

        private void runCA(string jobName, DataSet dstScan, string reportOutputDirectory, string solutionLocation, bool shouldSendEmail)
        {
            JobWorker worker = new JobWorker();

            JobCollection jobs = JobCollection.GetJobList();
            Job job = null;

            // Names are compared exactly and case-sensitively; the first matching job is used, and
            // no match throws ArgumentException.
            foreach (Job j in jobs)
            {
                if (j.JobName == jobName)
                {
                    job = j;
                    break;
                }
            }
            if (job == null)
                throw new ArgumentException(string.Format("Job with name '{0}' not found.", jobName), "jobName");

            //Disable all paths in the CA.job.db so that we don't scan the same path twice.
            foreach (Path p in job.Paths)
            {
                p.Enabled = false;
            }

            //Use the information from the .CasScan file to hydrate the Job.Paths collection.
            DataTable dt = dstScan.Tables["ProjectToScan"];
            // Walks backwards so that removing row i does not shift rows still to be visited.
            // Example: with three rows where row 1 has neither file nor folder, i runs 2, 1, 0;
            // row 1 is removed and row 0 is still visited next.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                string projectLocation = dt.Rows[i]["ProjectFile"].ToString();
                //Check if the file exists
                if (File.Exists(projectLocation))
                {
                    // An existing project file is scanned as a VS project (the files it holds);
                    // only when the file is missing is the row's Location folder tried.
                    Path newPath = Path.CreateNew(job);
                    newPath.PathType = PathTypes.VSFile;
                    newPath.PathLocation = projectLocation;
                }
                else
                {
                    //If the file does not exist then look for the directory
                    string directoryLocation = dt.Rows[i]["Location"].ToString();
                    if (Directory.Exists(directoryLocation))
                    {
                        Path newPath = Path.CreateNew(job);
                        newPath.PathType = PathTypes.Folder;
                        newPath.PathLocation = directoryLocation;
                    }
                    else
                    {
                        // Remove the rows that don't EXIST
                        dt.Rows.RemoveAt(i);
                    }
                }
            }

            worker.Job = job;
            // ToString(2) keeps only the major and minor parts, for example 3.1 from 3.1.0.0.
            ProgressForm progress = new ProgressForm(string.Format("CYVETO Code Auditor {0}", Assembly.GetExecutingAssembly().GetName().Version.ToString(2)));
            progress.AutoClose = true;
            progress.ShowInTaskbar = true;
            progress.StartPosition = FormStartPosition.CenterScreen;

            // An aborted worker thread, or a result marked aborted, ends the run with the flag
            // false, leaving VSOutput unset and writing no report.
            ThreadState state = progress.ShowDialog(worker);

            if (state == ThreadState.Aborted)
            {
                AppDomain.CurrentDomain.SetData("IsCompletedSuccessfully", false);
                return;
            }

            JobResult result = worker.Result;

            if (result.Aborted)
            {
                AppDomain.CurrentDomain.SetData("IsCompletedSuccessfully", false);
                return;
            }

            ReportController reportController = new ReportController(result);
            reportController.ReportDirectory = reportOutputDirectory;

            //overwrite report setting use information in CasScan file
            ReportFactory.isVSAddin = true;
            ReportFactory.DirectoryToScan = new string[] {solutionLocation};
            // reportFlag receives whether the e-mail was sent, but it is not read here.
            bool reportFlag = false;
            reportController.GenerateReport(ReportType.StandardReport, shouldSendEmail, out reportFlag);

            
            // The output is set only after the report has been generated; if generation throws,
            // the constructor's handler stores the exception text instead.
            AppDomain.CurrentDomain.SetData("VSOutput", generateVSOutput(result));
            AppDomain.CurrentDomain.SetData("IsCompletedSuccessfully", true);
        }



        /// <summary>
        /// Sorting by name puts each rule's failures next to each other, so a header with the
        /// rule's URL is written once per rule and rulesFailed counts distinct failing rules.
        /// filesFailed counts every non-passed result. Example: A fails on f1, A fails on f2, B
        /// passes, C fails on f3, giving 2 rules and 3 files.
        /// </summary>
        private string generateVSOutput(JobResult result)
        {
            StringBuilder str = new StringBuilder();
            str.Append("Code Auditor scan results:\n");

            result.RuleResults.Sort(RuleResult.CompareByName);

            string currentRuleName = string.Empty;
            int rulesFailed = 0;
            int filesFailed = 0;


            foreach (RuleResult r in result.RuleResults)
            {
                if (r.ResultCode != RuleResultCode.Passed)
                {
                    if (r.RuleName != currentRuleName)
                    {
                        currentRuleName = r.RuleName;
                        str.Append(r.RuleName + "\t" + r.RuleUrl + "\n");
                        rulesFailed++;
                    }

                    filesFailed++;

                    // An empty note adds nothing; otherwise the note follows a colon and tab on
                    // every line written for this result.
                    string note = r.Notes.Length > 0 ? ":\t" + r.Notes : string.Empty;

                    if (r.LineNumbers.Count > 0)
                    {
                        // Each line that is not ignored is written as path(line); the result stays
                        // counted in filesFailed even when all of its lines are ignored.
                        foreach (LineObject lineObj in r.LineNumbers)
                            //in vs output window, when double click the line, it also open the file in VS
                            if (lineObj.IsIgnored == false)
                                str.Append(string.Format("\t{0}({1}){2}\n", r.FilePath, lineObj.LineNumber, note));
                    }
                    else
                    {
                        // A result without line numbers prints its path alone.
                        str.Append(string.Format("\t{0}{1}\n", r.FilePath, note));
                    }
                }

                }


            str.Append(string.Format("\nSummary: {0} rules failed, {1} files failed.\n", rulesFailed, filesFailed));

            // A run with no failures reports 0 rules and 0 files failed, followed by the healthy
            // message.
            if (rulesFailed == 0)
                str.Append("Great! You have healthy code.");
            else
                str.Append("No Good - your code is not healthy.");

            return str.ToString();
        }

    }
}
