/*
 * Holds one saved audit job as a wrapper around its row in the application's shared dataset, plus
 * static helpers that create, rename and pick the current job. Execute gathers targets from the
 * job's enabled paths, runs the enabled rules on each target and counts statistics as it goes. It
 * raises per-rule and per-file events for progress display, stops early on an abort request or the
 * error limit, and then saves the failures as a report. The rest of the class builds command lines
 * and batch files, and manages a Windows scheduled task found by a name built from JobName. It
 * also copies e-mail settings between private fields and the settings dataset.
 */
using System;
using System.Collections.Generic;
using CYVETO.CodeAuditor.Data;
using CYVETO.CodeAuditor.Common;
using System.Collections;
using System.Text.RegularExpressions;
using CYVETO.CodeAuditor.Business.PathHandlers;
using System.ComponentModel;
using System.Net;
using CYVETO.CodeAuditor.Business.Targets;
using System.IO;
using CYVETO.Framework.WindowsUI;
using CYVETO.CodeAuditor.Business.Rules;
using System.Diagnostics;
using TaskScheduler;
using System.Windows.Forms;
using System.Data;

namespace CYVETO.CodeAuditor.Business
{
    /// <summary>
    /// Almost all persistent state lives in the wrapped JobRow and its child rows, so two Job
    /// objects over the same row see the same data. The scheduling, e-mail and kill-flag fields
    /// belong to this instance only.
    /// </summary>
    public class Job
    {
        #region Static Methods
        /// <summary>
        /// The scheduled task name is the prefix, then JobName, then the suffix. A task is found by
        /// name alone, so it follows the job's current name.
        /// </summary>
        static string taskPrefix = "CYVETO.CodeAuditor.";
        static string taskSuffix = ".job";
        /// <summary>
        /// Cached current job, shared by the whole process. GetCurrentJob fills it lazily, and
        /// SetCurrentJob replaces it.
        /// </summary>
        private static Job g_job = null;

        /// <summary>
        /// Copies the name into every row whose JobID matches, passing over deleted rows. Unlike
        /// the JobName setter, this does not run CheckJobName, so no empty or duplicate check
        /// takes place.
        /// </summary>
        public static void RenameJob(Job j)
        {
            CodeAuditorDataSet.JobDataTable dt = CodeAuditorApplication.Instance.CodeAuditorDst.Job;
            foreach (CodeAuditorDataSet.JobRow dr in dt)
            {
                if (dr.RowState != DataRowState.Deleted && dr.JobID == j.JobId)
                    dr.JobName = j.JobName;
            }
        }

        public static void SetCurrentJob(Job job)
        {
            SetCurrentJob(job.JobId);
        }

        /// <summary>
        /// An unknown id returns without changing anything. Otherwise it wraps the row in a fresh
        /// Job and stores the id in configuration, so GetCurrentJob can restore it after a restart.
        /// </summary>
        public static void SetCurrentJob(int jobId)
        {
            CodeAuditorApplication ca = CodeAuditorApplication.Instance;

            CodeAuditorDataSet.JobDataTable jobTable = ca.CodeAuditorDst.Job;
            CodeAuditorDataSet.JobRow row = jobTable.FindByJobID(jobId);
            if (row == null) return;

            g_job = new Job(row);
            CodeAuditorConfiguration.Instance.LastJobId = jobId;
        }

        /// <summary>
        /// Returns the cached job if there is one. Otherwise it looks up the configured LastJobId
        /// and returns null when the dataset is not loaded or that id has no row.
        /// </summary>
        public static Job GetCurrentJob()
        {
            if (g_job != null) return g_job;

            CodeAuditorApplication ca = CodeAuditorApplication.Instance;

            if (ca.CodeAuditorDst == null) return null;

            int currentJobId = CodeAuditorConfiguration.Instance.LastJobId;

            CodeAuditorDataSet.JobDataTable jobTable = CodeAuditorApplication.Instance.CodeAuditorDst.Job;
            CodeAuditorDataSet.JobRow row = jobTable.FindByJobID(currentJobId);
            if (row == null) return null;

            g_job = new Job(row);

            return g_job;
        }

        /// <summary>
        /// Returns the zero-based row index of the last used job, for example 2 when it is the
        /// third row. When the id is missing, it falls back to 0 in a non-empty table and throws in
        /// an empty one.
        /// </summary>
        public static int GetCurrentPosition()
        {
            string LastJobId = CodeAuditorConfiguration.Instance.LastJobId.ToString();
            int currentId = LastJobId != string.Empty ? int.Parse(LastJobId) : 0;

            CodeAuditorDataSet.JobDataTable dt = CodeAuditorApplication.Instance.CodeAuditorDst.Job;
            for (int i = 0; i < dt.Count; i++)
                if (dt[i].JobID == currentId) return i;

            if (dt.Count == 0)
                throw new ArgumentException("JobId doesn't exist");
            
            return 0;
        }

        /// <summary>
        /// Picks a default name one above the highest "New Job N" number and an ID one above the
        /// highest JobID. It then adds the row to the shared table and wraps it. With an empty
        /// table, the result is JobID 0 and "New Job 1".
        /// </summary>
        public static Job CreateNew()
        {
            Regex rgx = new Regex("^New Job (\\d*)$", RegexOptions.IgnoreCase);
            int index = 1;
            int max = 0;
            CodeAuditorDataSet.JobDataTable dt = CodeAuditorApplication.Instance.CodeAuditorDst.Job;
            Match match;
            // Example: rows named "New Job 2" and "New Job 5" with JobIDs 3 and 7 give index 6 and
            // max 8. The name match ignores case. A job deleted but not yet saved has no name to
            // read and keeps its ID in its original version.
            foreach (CodeAuditorDataSet.JobRow row in dt.Rows)
            {
                bool deleted = row.RowState == DataRowState.Deleted;
                match = rgx.Match(deleted ? string.Empty : row.JobName);
                if (match.Success)
                {
                    int i = int.Parse(match.Groups[1].Value);
                    if (index <= i)
                        index = i + 1;
                }

                // The max == 0 test lets the first row set max even when its JobID is 0. Row order
                // does not matter: IDs 7 then 3 still end at 8.
                int jobID = deleted ? (int)row[dt.JobIDColumn, DataRowVersion.Original] : row.JobID;
                if (max == 0 || max <= jobID)
                    max = jobID + 1;
            }

            CodeAuditorDataSet.JobRow job = dt.NewJobRow();
            job.JobID = max;
            job.JobName = string.Format("New Job {0}", index);
            job.JobNote = string.Empty;
            job.DateCreated = DateTime.Now;
            job.DateUpdated = DateTime.Now;
            job.EmpCreated = System.Environment.UserName + "/" + System.Environment.MachineName;
            job.EmpUpdated = System.Environment.UserName + "/" + System.Environment.MachineName;

            dt.AddJobRow(job);

            return new Job(job);
        }

        /// <summary>
        /// Trims the candidate and compares it exactly, case included, with the names of every
        /// other row in the job's table that is not deleted. It throws on an empty or duplicate
        /// name and otherwise returns true.
        /// </summary>
        public static bool CheckJobName(Job job, string sJobName)
        {
            sJobName = sJobName.Trim();
            if (sJobName.Length == 0)
                throw new ArgumentException("Job name can not be empty.");
            foreach (CodeAuditorDataSet.JobRow row in job._jobRow.Table.Rows)
                if (row != job._jobRow && row.RowState != DataRowState.Deleted)
                {
                    if (row.JobName == sJobName)
                    {
                        throw new ArgumentException("Job name has to be unique.");
                    }
                }
            return true;
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// The data row that backs nearly every property, so changes go straight into the shared
        /// dataset.
        /// </summary>
        private CodeAuditorDataSet.JobRow _jobRow;

        // a bit of hack only used by scheduling stuff
        string m_dbPathArgs = string.Empty;
        /// <summary>
        /// The e-mail and SMTP settings live only in memory. LoadEmailProperties fills them, and
        /// SaveEmailProperties or SaveEmail hands them back to a dataset.
        /// </summary>
        string m_emailTo = string.Empty;
        string m_emailCc = string.Empty;
        string m_emailBcc = string.Empty;
        string m_emailSubject = string.Empty;
        string m_SMTP = string.Empty;
        string m_UserName = string.Empty;
        string m_Password = string.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// Besides wrapping the row, it subscribes to the whole JobRule table. Any JobRule row
        /// change in the dataset, for any job, then raises this instance's JobCountChanged.
        /// </summary>
        internal Job(CodeAuditorDataSet.JobRow row)
        {
            this._jobRow = row;

            CodeAuditorDataSet.JobRuleDataTable dtJobRule = ((CodeAuditorDataSet)row.Table.DataSet).JobRule;
            dtJobRule.RowChanged += new DataRowChangeEventHandler(jobRow_RowChanged);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// These events are raised on the thread that calls Execute, once per checked rule, once
        /// per finished target, and for each regex replacement.
        /// </summary>
        public event EventHandler<FileProcessedEventArgs> FileProcessed;

        public event EventHandler<RuleProcessedEventArgs> RuleProcessed;

        public event EventHandler<RegexReplaceEventArgs> RuleReplacing;

        public void OnFileProcessed(FileProcessedEventArgs e)
        {
            if (FileProcessed != null)
                FileProcessed(this, e);
        }

        public void OnRuleProcessed(RuleProcessedEventArgs e)
        {
            if (RuleProcessed != null)
                RuleProcessed(this, e);
        }

        public void OnRuleReplacing(RegexReplaceEventArgs e)
        {
            if (RuleReplacing != null)
                RuleReplacing(this, e);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Replacing the row redirects every property, but the JobRule subscription made in the
        /// constructor is kept.
        /// </summary>
        public CodeAuditorDataSet.JobRow JobData
        {
            get { return _jobRow; }
            set { _jobRow = value; }
        }
        #region Multiple launch instances router properties
        /// <summary>
        /// Only m_isAuthentication is written, by SetEmailProperties, and it is written back by
        /// GetEmailProperties.
        /// </summary>
        bool m_isAuthentication;
        bool m_isDetailEmail;
        bool m_hasEmail;
        #endregion

        public CodeAuditorApplication CodeAuditorApplication
        {
            get { return CodeAuditorApplication.Instance; }
        }

        bool _isBackUpEnabled = false;
        public bool IsBackUpEnabled
        {
            get { return _isBackUpEnabled; }
            set { _isBackUpEnabled = value; }
        }

        /// <summary>
        /// Set at the start of Execute, before any rule runs, so readers during a run see the
        /// partial result.
        /// </summary>
        JobResult _lastResult;
        public JobResult LastResult
        {
            get { return _lastResult; }
        }


        /// <summary>
        /// Builds a new list from the child path rows on every read, so the list does not follow
        /// later row changes.
        /// </summary>
        public List<Path> Paths
        {
            get
            {
                return Path.GetPathList(JobData.GetPathRows());
            }
        }

        public List<JobRule> JobRules
        {
            get
            {
                return JobRule.GetJobRuleList(JobData.GetJobRuleRows());
            }
        }

        /// <summary>
        /// Returns the stored short only when it equals one of the listed values and throws
        /// NotSupportedException for anything else, so a corrupt row fails here on read.
        /// </summary>
        public ProjectType ProjectType
        {
            get
            {
                switch (_jobRow.ProjectType)
                {
                    case (int)ProjectType.All:
                    case (int)ProjectType.AllNet:
                    case (int)ProjectType.WindowsForm:
                    case (int)ProjectType.WebForm:
                    case (int)ProjectType.ASPNetUpgrade:
                    case (int)ProjectType.SqlReportingServices:
                    case (int)ProjectType.SqlScript:
                    case (int)ProjectType.Access:
                    case (int)ProjectType.VB6:
                        return (ProjectType)_jobRow.ProjectType;
                    default:
                        throw new NotSupportedException(String.Format("Project type '{0}' is not supported.", _jobRow.ProjectType));
                }
            }
            // The setter casts straight to short without the range check the getter does.
            set
            {
                _jobRow.ProjectType = (short)value;
            }
        }

        public ProjectLanguage ProjectLanguage
        {
            get
            {
                switch (_jobRow.ProjectLanguage)
                {
                    case (int)ProjectLanguage.All:
                    case (int)ProjectLanguage.CSharp:
                    case (int)ProjectLanguage.VisualBasic:
                    case (int)ProjectLanguage.Web:
                        return (ProjectLanguage)_jobRow.ProjectLanguage;
                    default:
                        throw new NotSupportedException(String.Format("Project type '{0}' is not supported.", _jobRow.ProjectLanguage));
                }
            }
            set
            {
                _jobRow.ProjectLanguage = (short)value;
            }
        }

        public ProjectVersion ProjectVersion
        {
            get
            {
                switch (_jobRow.ProjectVersion)
                {
                    case (int)ProjectVersion.All:
                    case (int)ProjectVersion.NET1x:
                    case (int)ProjectVersion.NET20:
                        return (ProjectVersion)_jobRow.ProjectVersion;
                    default:
                        throw new NotSupportedException(String.Format("Project type '{0}' is not supported.", _jobRow.ProjectVersion));
                }
            }
            set
            {
                _jobRow.ProjectVersion = (short)value;
            }
        }

        public int JobId
        {
            get { return _jobRow.JobID; }
        }

        public string JobName
        {
            get { return _jobRow.JobName; }
            set 
            { 
                // CheckJobName throws on an empty or duplicate name, so the row is not changed
                // then. The untrimmed value is stored even though the check used the trimmed one.
                if(!CheckJobName(this, value)) return;
                        
                _jobRow.JobName = value;

                if (JobCountChanged != null)
                    JobCountChanged(_jobRow, new EventArgs());
            }
        }
        public string Notes
        {
            get { return _jobRow.JobNote; }
            set { _jobRow.JobNote = value; }
        }

        public bool IsShowNotes
        {
            get { return _jobRow.IsShowNote; }
            set { _jobRow.IsShowNote = value; }
        }

        /// <summary>
        /// Same text as ToString, but it counts the rule rows directly, for example "Nightly (12
        /// rules)".
        /// </summary>
        public string JobCount
        {
            get { return string.Format("{0} ({1} rules)", _jobRow.JobName, _jobRow.GetJobRuleRows().Length); }
        }

        /// <summary>
        /// Example: JobName Nightly with e-mail enabled in the first Args row gives "/Job:Nightly"
        /// followed by "/Email", each quoted. Without e-mail, a trailing space is left after the
        /// job argument.
        /// </summary>
        public string ReRunArguments
        {
            get
            {
                string user = string.Empty;
                #region check to see if email option is enabled.
                if (CodeAuditorConfiguration.CodeAuditorSettingDataSet.Args[0].ShouldSendEmail)
                {
                    user = "\"/Email\"";
                }
                #endregion
                return "\"/Job:" + JobName + "\" " + user;

            }
        }

        /// <summary>
        /// The first line is the quoted executable path plus ReRunArguments. The second line holds
        /// the fixed apostrophe-led text.
        /// </summary>
        public string ReRunBatchFile
        {
            get
            {
                string link = "\"{0}\" {1}\n" + @"' run explorer on the report";
                return string.Format(link, Application.ExecutablePath, this.ReRunArguments);
            }
        }

        /// <summary>
        /// A null limit is replaced with 200 and written into the row on first read, which changes
        /// the row. A limit of 0 or less turns the limit off in hasReachedMaximumErrors.
        /// </summary>
        public int MaximumErrors
        {
            get
            {
                if(_jobRow.IsMaximumErrorsNull())
                {
                    _jobRow.MaximumErrors=200;
                }
                return _jobRow.MaximumErrors;
            }
            set
            {
                _jobRow.MaximumErrors=value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Marks the job's report rows deleted first and then the job row itself. Rule and path
        /// rows are not touched here, which is why CanDeleteJob requires them to be gone.
        /// </summary>
        public void Delete()
        {
            foreach (CodeAuditorDataSet.ReportRow row in _jobRow.GetReportRows())
                row.Delete();
            _jobRow.Delete();
        }

        /// <summary>
        /// True only when the job has no rule rows and no path rows.
        /// </summary>
        public bool CanDeleteJob()
        {
            return _jobRow.GetJobRuleRows().Length == 0 && _jobRow.GetPathRows().Length == 0;
        }

        public bool CanDeletePath()
        {
            return _jobRow.GetJobRuleRows().Length == 0;
        }

        /// <summary>
        /// Execute never resets this flag. After an abort, every later run stops at its first
        /// target until ResetKillJob is called.
        /// </summary>
        bool _killJob = false;

        public void ResetKillJob()
        {
            _killJob = false;
        }

        /// <summary>
        /// Asks a running Execute to stop. The flag is checked before each target and before each
        /// rule.
        /// </summary>
        public void CommitSuicide()
        {
            _killJob = true;
        }

        /// <summary>
        /// Goes through enabled paths in order and offers each one to the handlers mapped to its
        /// PathType. The first handler that returns true ends the chain for that path. All handlers
        /// fill the same target collection.
        /// </summary>
        public TargetCollection GetTargets(CancelEventArgs e)
        {
            TargetCollection targets = new TargetCollection();

            List<RuleResult> ruleResults = new List<RuleResult>();

            foreach (Path path in this.Paths)
            {
                // A cancel stops before the next path, and the targets found so far are still
                // returned.
                if (e.Cancel) break;
                if (path.Enabled)
                {
                    foreach (IPathHandler pathHandler in PathHandlerMapping.Default[path.PathType])
                    {
                        // it's possible that e.Cancel gets set when we're in the middle of long operation.
                        // so always check e.Cancel.
                        if (e.Cancel || pathHandler.Process(path, targets, ruleResults, e))
                            break;
                    }
                }
            }

            return targets;
        }

        public TargetCollection GetTargets()
        {
            return GetTargets(new CancelEventArgs(false));
        }
        #region DataType Specific

        /// <summary>
        /// Runs the whole job in order: collect targets, sort the enabled rules, reset the
        /// statistics, check every target, time the run and save the report. The report saved is
        /// only the non-passing rule results.
        /// </summary>
        public JobResult Execute()
        {
            JobResult result = new JobResult();

            this._lastResult = result;
            result.Job = this;
            result.Statistics.StartTime = DateTime.Now;
            result.Statistics.TimeTaken = TimeSpan.Zero;

            // Targets are collected with a cancel flag nobody sets, so collection always covers
            // every enabled path.
            TargetCollection targets = GetTargets();

            // get the enabled rules and sort them by matching setting type
            List<JobRule> arrJobRule = this.JobRules;
            List<JobRule> arrEnabledJobRules = arrJobRule.FindAll(delegate(JobRule jr) { return jr.IsEnabled; });
            // Sorting fixes the order in which rules are checked on every target and so the order
            // of results. RuleCount below counts all rules, disabled ones included.
            arrEnabledJobRules.Sort(JobRuleComparer.CurrentCulture);
            List<CYVETO.CodeAuditor.Business.Rules.IRule> srtRules = arrEnabledJobRules.ConvertAll<CYVETO.CodeAuditor.Business.Rules.IRule>(delegate(JobRule jr) { return jr.RuleData; });

            result.Statistics.ErrorsMatched = 0;
            result.Statistics.ErrorsReplaced = 0;

            // Update the stats
            result.Statistics.RuleCount = arrJobRule.Count;
            result.Statistics.IgnoredRules = 0;
            result.Statistics.FailedRules = 0;
            result.Statistics.ExecutedRules = 0;
            result.Statistics.FileCount = targets.Count;
            result.Statistics.FailedFiles = 0;
            result.Statistics.FilesProcessed = 0;
            result.Statistics.IgnoredFiles = 0;

            // run the rules 
            Execute(targets, srtRules, result);
            // End time and duration are taken after the run even when it was aborted or hit the
            // error limit.
            result.Statistics.EndTime = DateTime.Now;
            result.Statistics.TimeTaken = result.Statistics.EndTime.Subtract(result.Statistics.StartTime);

            // everything is done, save the result/report to database
            CodeAuditorApplication.Instance.DataAccess.SaveReport(_jobRow.JobID, CodeAuditorApplication.Instance.CodeAuditorDst.Report, result.RuleResults);
            return result;

        }

        /// <summary>
        /// Outer loop over targets, inner loop over rules. Each target's cache is cleared after its
        /// rules finish, and rule statistics count each RuleId at most once through the three
        /// sorted lists.
        /// </summary>
        protected void Execute(TargetCollection targets, List<IRule> rules, JobResult jobResult)
        {
            try
            {
                // Regex replacement events are routed to RuleReplacing only during the run. The
                // finally block at the end removes them even if a non-target exception escapes.
                addEventHandlersOnRules(rules);

                // Keyed by RuleId, so a rule repeated across targets raises ExecutedRules,
                // FailedRules or IgnoredRules only once.
                SortedList<int, IRule> executedRules = new SortedList<int, IRule>();
                SortedList<int, IRule> failedRules = new SortedList<int, IRule>();
                SortedList<int, IRule> ignoredRules = new SortedList<int, IRule>();
                bool maxErrorsReached = false;

                // track how many errors were reached
                for (int ti = 0; ti < targets.Count && !maxErrorsReached; ti++)
                {
                    // unregistered version only processes the first 70% of the targets
                    if (!CodeAuditorApplication.IsRegistered && ((ti / (double)(targets.Count)) > 0.7))
                        break;
                    // Only this check sets Aborted. A kill during a target's rules breaks that
                    // loop, then the next pass through here marks the result.
                    if (_killJob)
                    {
                        jobResult.Aborted = true;
                        break;
                    }
                    ITarget target = targets[ti];
                    try
                    {
                        bool targetProcessed = false;
                        bool targetFailed = false;
                        bool targetIgnored = false;

                        // Example with 10 targets: the 70% check lets ti 0 to 7 run, because 7/10
                        // equals 0.7 and is not above it, and stops at ti 8.
                        for (int ri = 0; ri < rules.Count && !maxErrorsReached; ri++)
                        {
                            if (_killJob) break;

                            // Checked before each rule, so the rule that pushes ErrorsMatched to
                            // the limit still runs. The next check adds the abort entry and ends
                            // both loops.
                            if (hasReachedMaximumErrors(jobResult, target)) { maxErrorsReached = true; break; }

                            IRule rule = rules[ri];

                            #region increment the ExecutedRules stat
                            // A rule counts as executed once it is reached, even if
                            // canScanTargetType then skips it for this target.
                            if (!executedRules.ContainsKey(rule.RuleId))
                            {
                                executedRules.Add(rule.RuleId, rule);
                                jobResult.Statistics.ExecutedRules++;
                            }
                            #endregion

                            // Skipped rules set none of the per-target flags and raise no
                            // RuleProcessed event.
                            if (!canScanTargetType(rule, target))
                                continue;

                            // check the rule on the target
                            RuleResult result = CheckRule(target, targets, rule, jobResult);

                            #region add the rule result to jobresult
                            // Passed results are dropped, so RuleResults holds only failures,
                            // ignored files and bail-outs.
                            if (result.ResultCode != RuleResultCode.Passed)
                                jobResult.RuleResults.Add(result);
                            jobResult.Statistics.ErrorsReplaced += result.ReplaceLineNumbers.Count;
                            #endregion

                            #region record the fact that file C was processed by rule R
                            // A target counts as processed if any rule was actually checked on it,
                            // ignored results included.
                            targetProcessed = true;
                            #endregion

                            #region updating failed/ignored stats
                            // FileIgnored covers both a file the rule cannot read by content and a
                            // file whose every reported line is ignored.
                            if (result.ResultCode == RuleResultCode.FileIgnored)
                            {
                                targetIgnored = true;
                                #region update the IgnoredRule stat
                                if (!ignoredRules.ContainsKey(rule.RuleId))
                                {
                                    ignoredRules.Add(rule.RuleId, rule);
                                    jobResult.Statistics.IgnoredRules++;
                                }
                                #endregion
                            }

                            // Any code other than Passed and FileIgnored, BailOut included, counts
                            // toward the error limit and marks the target failed.
                            if (result.ResultCode != RuleResultCode.Passed && result.ResultCode != RuleResultCode.FileIgnored)
                            {
                                #region increment ErrorsMatched stat
                                jobResult.Statistics.ErrorsMatched++;
                                #endregion

                                #region record the fact that file C failed with rule R
                                targetFailed = true;
                                #endregion

                                #region update the failedRules stat
                                if (!failedRules.ContainsKey(rule.RuleId))
                                {
                                    failedRules.Add(rule.RuleId, rule);
                                    jobResult.Statistics.FailedRules++;
                                }
                                #endregion
                            }
                            #endregion

                            // notify result form that a rule is processed.
                            RuleProcessedEventArgs e = new RuleProcessedEventArgs();
                            e.RuleIndex = ri;
                            e.RuleCount = rules.Count;
                            e.Rule = rule;
                            e.TargetIndex = ti;
                            e.TargetCount = targets.Count;
                            e.Target = target;
                            e.Result = result;
                            this.OnRuleProcessed(e);
                        }

                        // Each target adds at most one to FilesProcessed, FailedFiles and
                        // IgnoredFiles, however many rules hit it. A target can count as both
                        // failed and ignored.
                        updateStatistics(jobResult, targetFailed, targetIgnored, targetProcessed);
                        FileProcessedEventArgs fpea = new FileProcessedEventArgs();
                        fpea.TargetIndex = ti;
                        fpea.TargetCount = targets.Count;
                        fpea.Target = target;
                        fpea.Statistics = jobResult.Statistics;
                        fpea.Processed = targetProcessed;
                        fpea.Failed = targetFailed;
                        fpea.Ignored = targetIgnored;
                        this.OnFileProcessed(fpea);
                    }
                    catch (TargetException tex)
                    {
                        // A TargetException from any rule ends that target's rule loop. One
                        // synthetic result is recorded, and no statistics or FileProcessed event
                        // are produced for the target.
                        jobResult.RuleResults.Add(analyzeTargetException(tex, target));
                    }
                    finally
                    {
                        // Runs after every target, whether it succeeded or failed.
                        target.ClearCache();
                    }
                }
            }
            finally
            {
                // Balances addEventHandlersOnRules even when the run throws.
                removeEventHandlersOnRules(rules);
            }
        }

        /// <summary>
        /// Turns the three per-target flags into at most one increment of each file counter.
        /// </summary>
        private void updateStatistics(JobResult jobResult, bool targetFailed, bool targetIgnored, bool targetProcessed)
        {
            #region increment the FilesProcessed stat
            if (targetProcessed)
                jobResult.Statistics.FilesProcessed++;
            #endregion

            #region increment the FailedFiles stat
            if (targetFailed)
                jobResult.Statistics.FailedFiles++;
            #endregion

            #region increment the IgnoredFiles stat
            if (targetIgnored)
                jobResult.Statistics.IgnoredFiles++;
            #endregion
        }

        /// <summary>
        /// Turns a target read failure into a result with no real rule. RuleId is -1 for web errors
        /// and -2 for I/O and other errors, and the message comes from the inner exception when its
        /// type is known.
        /// </summary>
        private RuleResult analyzeTargetException(TargetException ex, ITarget target)
        {
            RuleResult result = new RuleResult();
            result.PathId = target.Path.PathId;
            result.Filename = target.FilePath;
            // The type tests look at InnerException, so a TargetException without one falls
            // through to BailOut with its own message.
            if (ex.InnerException is System.Net.WebException)
            {
                System.Net.WebException webEx = (System.Net.WebException)ex.InnerException;
                result.RuleId = -1;
                result.ResultCode = RuleResultCode.HttpUnknownError;
                result.Notes = webEx.Message;
            }
            else if (ex.InnerException is System.IO.IOException)
            {
                result.RuleId = -2;
                result.ResultCode = RuleResultCode.FileNotFound;
                result.Notes = ex.InnerException.Message;
            }
            else
            {
                result.RuleId = -2;
                result.ResultCode = RuleResultCode.BailOut;
                result.Notes = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Removes the same handler method that addEventHandlersOnRules attached, so a run leaves
        /// each RegexRule's Replacing without this job's handler.
        /// </summary>
        private void removeEventHandlersOnRules(List<IRule> rules)
        {
            foreach (IRule rule in rules)
            {
                if (rule is RegexRule)
                {
                    RegexRule rr = (RegexRule)rule;
                    rr.Replacing -= new EventHandler<RegexReplaceEventArgs>(regexRule_Replacing);
                }
            }
        }

        /// <summary>
        /// Returns false to skip the rule for this target. Folder targets pass only to RegexRule in
        /// Folder search mode, and file targets pass only if the rule accepts the target's name.
        /// </summary>
        private bool canScanTargetType(IRule rule, ITarget target)
        {
            // Regex rules are either in SearchType.File mode or SearchType.Folder mode.
            // In SearchType.Folder mode, only target with TargetType.Folder are scanned.
            // In SearchType.File mode, no target with TargetType.Folder are scanned.

            if (target.TargetType == TargetType.Folder)
            {
                // if not Regex or not in folder search mode, don't scan Folder targets
                if (rule is RegexRule)
                {
                    if (((RegexRule)rule).SearchType != RegexSearchType.Folder)
                        return false;
                }
                else
                    return false;
            }
            else
            {
                // Regex rules in folder search mode scan no file targets.
                if (rule is RegexRule && ((RegexRule)rule).SearchType == RegexSearchType.Folder)
                    return false;

                // A name test runs before CheckRule reads content, so unmatched files are skipped
                // without loading them.
                if (!rule.CanCheckByName(target))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Only RegexRule instances get the handler, and it forwards their Replacing events to this
        /// job's RuleReplacing.
        /// </summary>
        private void addEventHandlersOnRules(List<IRule> rules)
        {
            foreach (IRule rule in rules)
            {
                if (rule is RegexRule)
                {
                    RegexRule rr = (RegexRule)rule;
                    rr.Replacing += new EventHandler<RegexReplaceEventArgs>(regexRule_Replacing);
                }
            }
        }

        /// <summary>
        /// True once ErrorsMatched reaches a positive limit. Example: with the default 200, the
        /// check before the next rule sees 200 and adds one Failed entry with RuleId -5, tied to
        /// the current target's path.
        /// </summary>
        private bool hasReachedMaximumErrors(JobResult jobResult, ITarget target)
        {
            if (jobResult.Statistics.ErrorsMatched >= this.MaximumErrors && this.MaximumErrors > 0)
            {
                RuleResult rr = new RuleResult();
                rr.PathId = target.Path.PathId;
                rr.RuleId = -5;
                rr.ResultCode = RuleResultCode.Failed;
                rr.Notes = String.Format("Execution aborted, reached maximum errors of {0}.", MaximumErrors);
                jobResult.RuleResults.Add(rr);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Re-raises the regex rule's event as this job's RuleReplacing with the same arguments.
        /// </summary>
        private void regexRule_Replacing(object sender, RegexReplaceEventArgs e)
        {
            this.OnRuleReplacing(e);
        }

        /// <summary>
        /// Builds a result that starts as Passed and lets the rule fill it. It then maps found
        /// positions to line numbers and applies ignore sets, and finally records the time spent on
        /// the rule.
        /// </summary>
        protected RuleResult CheckRule(ITarget target, TargetCollection targets, IRule rule, JobResult jobResult)
        {
            #region var setup
            RuleResult ruleResult = new RuleResult();
            DateTime startDateTime = DateTime.Now;

            // var setup
            ruleResult.RuleName = rule.RuleName;
            ruleResult.RuleId = rule.RuleId;
            ruleResult.RuleUrl = rule.RuleUrl;
            ruleResult.ResultCode = RuleResultCode.Passed;
            ruleResult.Notes = string.Empty;
            ruleResult.PathId = target.Path.PathId;
            // Folder targets are reported by folder path and files by URI text. FilePath keeps the
            // local path for automatic fixes.
            ruleResult.Filename = (target.TargetType != TargetType.Folder) ? target.FileUri.ToString() : target.FolderPath;
            ruleResult.FilePath = target.FilePath;  // the full path used by the auto fix feature, we need this because filename can be full URL.
            #endregion

            try
            {
                // Folder targets skip the content test. This method is only reached for them by
                // RegexRule in Folder mode.
                if (target.TargetType == TargetType.Folder || rule.CanCheckByContent(target))
                {
                    #region check the rule
                    rule.Check(target, targets, ruleResult);
                    #endregion

                    // ruleResult as returned by Rule may have line numbers where they are also ignored line numbers
                    // it is the job for JobHandler to infer if the whole file is ignored.
                    if (ruleResult.LineNumbers.Count > 0)
                    {
                        // The bitwise AND keeps only the ignore set kinds that both the target and
                        // the rule support.
                        IgnoreSetTypes supportedIgnoreSetTypes = target.SupportedIgnoreSetTypes & rule.SupportedIgnoreSetTypes;
                        IList<IgnoreSet> ignoreSets = target.GetIgnoreSet(supportedIgnoreSetTypes);

                        int ignoredLineCount = 0;
                        foreach (LineObject lo in ruleResult.LineNumbers)
                        {
                            // The rule reports character positions in Index, and LineIndexer turns
                            // each into a line number for display.
                            lo.LineNumber = target.LineIndexer.GetLineNumber(lo.Index);
                            foreach (IgnoreSet ignoreSet in ignoreSets)
                            {
                                if (ignoreSet.Contains(lo.Index))
                                {
                                    lo.IsIgnored = true;
                                    ignoredLineCount++;
                                    // A line inside several ignore sets counts once.
                                    break;
                                }
                            }
                        }

                        // Each ignored line adds one to the count. When
                        // the count equals the number of reported lines, the whole result becomes
                        // FileIgnored. Example: 3 lines all inside one ignore set give 3 and
                        // FileIgnored, while 2 of 3 keeps the rule's code and only marks those
                        // lines.
                        if (ignoredLineCount > 0 && ignoredLineCount == ruleResult.LineNumbers.Count)
                        {
                            // only even when there are line numbers in ruleResult, we check any ignored lines.
                            ruleResult.ResultCode = RuleResultCode.FileIgnored;
                        }
                    }

                    // Replacement positions get line numbers too but are never checked against
                    // ignore sets.
                    if (ruleResult.ReplaceLineNumbers.Count > 0)
                    {
                        foreach (LineObject lo in ruleResult.ReplaceLineNumbers)
                        {
                            lo.LineNumber = target.LineIndexer.GetLineNumber(lo.Index);
                        }
                    }
                }
                else
                {
                    // The rule cannot read this file by content, so the result counts as ignored
                    // rather than passed.
                    ruleResult.ResultCode = RuleResultCode.FileIgnored;
                    ruleResult.Notes = "File is ignored";
                }
            }
            catch (TargetException)
            {
                // Rethrown so Execute records one target-level result and stops checking this
                // target. The timing and rule counters below are skipped in this case.
                throw;
            }
            catch (Exception ex)
            {
                // Any other rule failure is kept as a BailOut result with the exception message,
                // so the run goes on to the next rule.
                ruleResult.ResultCode = RuleResultCode.BailOut;
                ruleResult.Notes = ex.Message;
            }

            // TotalFileScanned and TotalTimeTaken build up on the rule object across runs. The
            // time is rounded to whole milliseconds.
            ruleResult.TimeTaken = DateTime.Now.Subtract(startDateTime);
            rule.TotalFileScanned += 1;
            rule.TotalTimeTaken += Convert.ToInt32(ruleResult.TimeTaken.TotalMilliseconds);

            return ruleResult;
        }
        #endregion
        #endregion

        #region Event Routing

        #region DataSource event routed
        /// <summary>
        /// Raised for any JobRule row change in the dataset, not only this job's rows, so listeners
        /// can refresh counts such as JobCount.
        /// </summary>
        void jobRow_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (JobCountChanged != null)
                JobCountChanged(sender, new EventArgs());
        }

        /// <summary>
        /// A public delegate field, not an event, so outside code can also replace or invoke it.
        /// </summary>
        public EventHandler JobCountChanged;
        #endregion

        #endregion


        #region Scheduling
        public override string ToString()
        {
            return string.Format("{0} ({1} rules)", this.JobName, this.JobRules.Count);
        }

        /// <summary>
        /// Getter: false when no task exists, otherwise false only when the task status reports
        /// disabled. Setter: does nothing without a task. Writing flags 0 clears every task flag,
        /// not just the disabled one, and then the task is saved.
        /// </summary>
        public bool IsScheduleEnabled
        {
            get
            {
                if (!HasSchedule) return false;

                string name = taskPrefix + JobName + taskSuffix;
                ScheduledTasks st = new ScheduledTasks();
                Task task = st.OpenTask(name);
                if (task.Status == _TASK_STATES.SCHED_S_TASK_DISABLED)
                    return false;
                return true;
            }
            set
            {
                if (!HasSchedule) return;

                string name = taskPrefix + JobName + taskSuffix;
                ScheduledTasks st = new ScheduledTasks();
                Task task = st.OpenTask(name);
                if (value)
                    task.Flags = 0;
                else
                    task.Flags = TaskFlags.TASK_FLAG_DISABLED;

                task.Save();
            }

        }
        /// <summary>
        /// Compares the task name without case against all task names. Any scheduler error is
        /// reported as false, so callers cannot tell an error from a missing task.
        /// </summary>
        public bool HasSchedule
        {
            get
            {
                try
                {
                    ScheduledTasks st = new ScheduledTasks();
                    string[] names = st.GetTaskNames();
                    string name = this.ScheduleName;
                    for (int i = 0; i < names.Length; i++)
                    {
                        if (CaseInsensitiveComparer.Default.Compare(names[i], name) == 0)
                            return true;
                    }

                    return false;
                }
                catch
                {
                    return false;
                }
            }
        }

        public string ScheduleName
        {
            get
            {
                return taskPrefix + this.JobName + taskSuffix;
            }
        }

        /// <summary>
        /// One trigger description per line, each ending in a newline. An empty string means no
        /// task, a task that fails to open, or an error.
        /// </summary>
        public string ScheduleString
        {
            get
            {
                if (!HasSchedule) return string.Empty;

                try
                {
                    string name = this.ScheduleName;
                    ScheduledTasks st = new ScheduledTasks();
                    Task task = st.OpenTask(name);
                    if (task == null)
                        return string.Empty;

                    string s = "";
                    foreach (Trigger trigger in task.Triggers)
                    {
                        s += trigger.ToString() + Environment.NewLine;
                    }

                    return s;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }


        /// <summary>
        /// Stores the database argument on this instance. Later calls to the two-argument overload
        /// keep adding it to the task parameters. Example: dbPath C:\a.mdb adds a space and then
        /// "/Database:C:\a.mdb" in quotes.
        /// </summary>
        public bool EditSchedule(string dbPath, string username, string password)
        {
            m_dbPathArgs = " \"/Database:" + dbPath + "\"";
            return EditSchedule( username, password);
        }

        /// <summary>
        /// Writes the job configuration file and a .bat file, both in the given folder and named
        /// after the application's selected job. The batch file holds the single line from
        /// BuildArgument.
        /// </summary>
        public void CreateBatchFile(string batchFileFolder)
        {
            string folder=System.IO.Path.GetFullPath(batchFileFolder);
            string fullName= System.IO.Path.Combine(folder, string.Format("TorteRia_{0}.TorteRia", CodeAuditorApplication.Instance.SelectedJob));
            CodeAuditorApplication.Instance.WriteConfig(fullName);
            StreamWriter sw = File.CreateText(System.IO.Path.Combine(folder, string.Format("TorteRia_{0}.bat", CodeAuditorApplication.Instance.SelectedJob))); 
            string s = BuildArgument(fullName);
            sw.WriteLine(s);
            sw.Close();
        }
        
        /// <summary>
        /// Like CreateBatchFile, it still writes the configuration file, but it returns the command
        /// line instead of writing a batch file.
        /// </summary>
        public string MakeCommandLine(string batchFileFolder)
        {
            string folder=System.IO.Path.GetFullPath(batchFileFolder);
            string fullName= System.IO.Path.Combine(folder, string.Format("TorteRia_{0}.TorteRia", CodeAuditorApplication.Instance.SelectedJob));
            CodeAuditorApplication.Instance.WriteConfig(fullName);
            return BuildArgument(fullName);
        }
        
        /// <summary>
        /// Example: executable C:\App\a.exe and settings D:\b\x.cfg give the quoted exe path, a
        /// space, then "/Setup:D:\b\x.cfg" in quotes.
        /// </summary>
        public static string BuildArgument(string settingXML)
        {
            // run code auditor with command file
            return "\"" + Application.ExecutablePath + "\" \"/Setup:" + settingXML + "\"";
        }
        


        /// <summary>
        /// Opens or creates the task, sets its command line and saves once so the account can be
        /// checked. It then shows the Windows task and schedule property pages. It returns true
        /// only when the user confirms and the task has at least one trigger, and otherwise shows
        /// an error or removes the task.
        /// </summary>
        public bool EditSchedule( string username, string password)
        {
            try
            {
                ScheduledTasks st = new ScheduledTasks();
                string name = taskPrefix + JobName + taskSuffix;

                // HasSchedule runs before CreateTask. This decides whether a cancel later deletes
                // the task and whether account details are set.
                bool isNew = !this.HasSchedule;

                Task task;
                if (!isNew)
                    task = st.OpenTask(name);
                else
                    task = st.CreateTask(name);

                task.ApplicationName = Application.ExecutablePath;
                task.Parameters = this.ReRunArguments + m_dbPathArgs;
                task.WorkingDirectory = Application.StartupPath;
                task.Comment = "Created by " + Application.ProductName;

                string taskName = task.Name; // forced to load the task

                // only set account if it's create new task
                if (isNew)
                {
                    // Account details are applied only when at least one of username and password
                    // is not empty. An existing task keeps its account.
                    if (username != "" || password != "")
                    {
                        task.SetAccountInformation(username, password);
                        // account information will be then used even if we close the dialog box.
                    }
                }

                try
                {
                    // This first save catches a bad account before the dialog opens. Each handled
                    // failure deletes the task, even one that already existed, and returns false.
                    task.Save();
                }
                catch (UnauthorizedAccessException)
                {
                    // invalid username or password
                    // delete the task and return

                    st.DeleteTask(task.Name);
                    MessageBoxHelper.ShowError(null, "Invalid username or password.");
                    return false;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // Only this one COM error code is treated as a bad account. Other COM errors
                    // are caught here and the code goes on to the dialog.
                    if (ex.ErrorCode == unchecked((int)0x80041310))
                    {
                        st.DeleteTask(task.Name);
                        MessageBoxHelper.ShowError(null, "Invalid username or password.");
                        return false;
                    }
                }
                catch (Exception)
                {
                    // cannot schedule task for unknown reasons

                    st.DeleteTask(task.Name);
                    MessageBoxHelper.ShowError(null, "An error has occurred, scheduled task was not created.");
                    return false;
                }

                // Cancelling the dialog deletes the task only if this call created it. An existing
                // task is left as it was after the first save.
                bool cancel = !task.DisplayPropertySheet(Task.PropPages.Task | Task.PropPages.Schedule);

                if (cancel)
                {
                    if (isNew)
                        st.DeleteTask(task.Name);
                    return false;
                }

                // A task without triggers would never run, so it is deleted even if it existed
                // before.
                if (task.Triggers.Count > 0)
                {
                    task.Save();
                    return true;
                }
                else
                {
                    st.DeleteTask(task.Name);
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBoxHelper.ShowError(null, "An error has occurred, scheduled task was not created.");
                return false;
            }
        }

        /// <summary>
        /// Removes the task under the current JobName. No task under that name means nothing is
        /// deleted.
        /// </summary>
        public void DeleteSchedule()
        {
            ScheduledTasks st = new ScheduledTasks();
            string name = taskPrefix + JobName + taskSuffix;
            if (HasSchedule)
                st.DeleteTask(name);
        }
        #endregion

        #region Email
        /// <summary>
        /// In-memory only. Nothing in this class reads it.
        /// </summary>
        public bool HasEmail
        {
            get { return m_hasEmail; }
            set { m_hasEmail = value; }
        }

        public string EmailTo
        {
            get { return m_emailTo; }
            set { m_emailTo = value; }
        }

        public string EmailCc
        {
            get { return m_emailCc; }
            set { m_emailCc = value; }
        }

        public string EmailBcc
        {
            get { return m_emailBcc; }
            set { m_emailBcc = value; }
        }

        public string EmailSubject
        {
            // A null or empty subject falls back to a fixed report title followed by JobName. The
            // stored field stays empty.
            get { return m_emailSubject == null || m_emailSubject == string.Empty ? "CYVETO Code Auditor Report - " + JobName : m_emailSubject; }
            set { m_emailSubject = value; }
        }
        #region Multiple Instance Launch Mode Setters and Getters
        /// <summary>
        /// Builds a new dataset with one EmailDetails row from the recipient fields and the given
        /// SMTP details. It uses the raw subject field, so the default subject from EmailSubject is
        /// not applied.
        /// </summary>
        public CodeAuditorArgsDataSet SaveEmail(string smtp, bool isAuthan, string username, string password)
        {
            CodeAuditorArgsDataSet caDs = new CodeAuditorArgsDataSet();
            caDs.EmailDetails.AddEmailDetailsRow(m_emailTo, m_emailCc, m_emailBcc, m_emailSubject, smtp, isAuthan, username, password,m_isDetailEmail);
            return caDs;
        }
        /// <summary>
        /// Copies the first EmailDetails row of the shared settings dataset into this instance's
        /// fields.
        /// </summary>
        public void LoadEmailProperties()
        {
            SetEmailProperties(CodeAuditorConfiguration.CodeAuditorSettingDataSet);
        }

        /// <summary>
        /// Copies this instance's fields back into the shared settings dataset, updating its first
        /// row or adding one.
        /// </summary>
        public void SaveEmailProperties()
        {
            GetEmailProperties(CodeAuditorConfiguration.CodeAuditorSettingDataSet);
        }

        /// <summary>
        /// Reads the dataset into the fields, the opposite of what the name suggests. With no rows,
        /// the fields keep their current values.
        /// </summary>
        private void SetEmailProperties(CodeAuditorArgsDataSet caDs)
        {
            if (caDs.EmailDetails != null)
            {
                if (caDs.EmailDetails.Rows.Count > 0)
                {
                    CodeAuditorArgsDataSet.EmailDetailsRow dr = (CodeAuditorArgsDataSet.EmailDetailsRow)caDs.EmailDetails.Rows[0];
                    m_emailTo = dr.ToEmail;
                    m_emailCc = dr.CCEmail;
                    m_emailBcc = dr.BccEmail;
                    m_emailSubject = dr.Subject;
                    m_SMTP = dr.SMTP;
                    m_isAuthentication = dr.isAuthentication;
                    m_UserName = dr.UserName;
                    m_Password = dr.Password;
                }
            }
        }

        /// <summary>
        /// Writes the fields into the dataset. Only the first EmailDetails row is updated, and any
        /// other rows are left alone.
        /// </summary>
        private void GetEmailProperties(CodeAuditorArgsDataSet caDs)
        {
            if (caDs.EmailDetails != null)
            {
                if (caDs.EmailDetails.Rows.Count > 0)
                {
                    CodeAuditorArgsDataSet.EmailDetailsRow dr = (CodeAuditorArgsDataSet.EmailDetailsRow)caDs.EmailDetails.Rows[0];
                    dr.ToEmail = m_emailTo;
                    dr.CCEmail = m_emailCc;
                    dr.BccEmail = m_emailBcc;
                    dr.Subject = m_emailSubject;
                    dr.SMTP = m_SMTP;
                    dr.isAuthentication = m_isAuthentication;
                    dr.UserName = m_UserName;
                    dr.Password = m_Password;
                }
                else
                {
                    // A new row also carries m_isDetailEmail, which the update branch above does
                    // not write.
                    caDs.EmailDetails.AddEmailDetailsRow(m_emailTo, m_emailCc, m_emailBcc, m_emailSubject, m_SMTP, m_isAuthentication, m_UserName, m_Password,m_isDetailEmail);
                }
            }

        }
        #endregion
        #endregion
    }
}
