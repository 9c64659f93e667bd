/*
 * Holds the outcome of one job run: the job, an abort flag, per-rule results and a statistics
 * record, with the list and statistics created on first access so callers can add to them without
 * setup. JobResultStatistics is a plain set of counters and timings with no logic of its own.
 */
using System;
using System.Collections.Generic;

using CYVETO.CodeAuditor.Business;
namespace CYVETO.CodeAuditor.Business
{
    public class JobResult
    {
        private Job _job;
        private List<RuleResult> _results;
        private bool _aborted;
        private JobResultStatistics _statistics;

        public JobResult()
        {
        }

        public JobResult(Job job)
        {
            this.Job = job;
        }

        public bool Aborted
        {
            get { return _aborted; }
            // Settable only inside this assembly, so outside code can read the run's state but not
            // change it.
            internal set { _aborted = value; }
        }

        public Job Job
        {
            get { return _job; }
            internal set { _job = value; }
        }

        public JobResultStatistics Statistics
        {
            get
            {
                if (_statistics == null)
                    _statistics = new JobResultStatistics();
                return _statistics;
            }
        }

        public List<RuleResult> RuleResults
        {
            get
            {
                if (_results == null)
                    _results = new List<RuleResult>();
                return _results;
            }
        }

        public Report GenerateReport()
        {
            return null;
        }
    }

    public class JobResultStatistics
    {
        public DateTime StartTime;
        public DateTime EndTime;
        /// <summary>
        /// Stored separately; nothing here derives it from StartTime and EndTime.
        /// </summary>
        public TimeSpan TimeTaken;

        public int FailedRules;
        public int FailedFiles;
        public int ErrorsMatched;
        public int ErrorsReplaced;

        public int FilesProcessed;
        public int FileCount;

        public int ExecutedRules;
        public int RuleCount;
        public int IgnoredRules;
        public int IgnoredFiles;
    }
}
