/*
 * Base class for reports built from one JobResult. Subclasses implement ToXml to write a file and
 * TransformReport to return XSLT output. Both share GetSummary, which builds a Summary element of
 * run statistics and assembly details once and then caches it. Subclasses import that element into
 * their own documents.
 */
using System;
using System.Xml;
using CYVETO.CodeAuditor.Common;
using System.Reflection;
using System.IO;

namespace CYVETO.CodeAuditor.Business
{
    /// <summary>
    /// Represents a report which combines a number of rule results
    /// </summary>
    public abstract class Report
    {
        #region Member Variables

        private JobResult _execution;
        /// <summary>
        /// This cache is filled on the first GetSummary call and reused after that.
        /// </summary>
        private XmlElement _summary;

        #endregion
        #region Abstract Methods

        public abstract String ToXml(String targetFile, String xslFile);

        public abstract String TransformReport(String xslFile);

        #endregion
        #region Construction

        protected Report(JobResult result)
        {
            // Rejecting null here lets GetSummary dereference Result without checks.
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            this.Result = result;
        }

        #endregion
        #region Public Methods and Properties

        public JobResult Result
        {
            get { return _execution; }
            internal set { _execution = value; }
        }

        protected XmlElement GetSummary()
        {
            if (_summary == null)
            {
                // The element belongs to this throwaway document, so callers must ImportNode it
                // before appending it anywhere else.
                XmlDocument temp = new XmlDocument();
                this._summary = temp.CreateElement("Summary");
                // In add-in mode the name is fixed and the version comes from this assembly.
                // Otherwise both come from the entry assembly, with the file name taken from its
                // CodeBase. ToString(2) keeps only major.minor, for example "3.1".
                if (ReportFactory.isVSAddin)
                {
                    _summary.SetAttribute("AssemblyName", "CYVETO.CodeAuditor.VSAddIn.dll");
                    _summary.SetAttribute("AssemblyVersion", Assembly.GetExecutingAssembly().GetName().Version.ToString(2));
                }
                else
                {
                    _summary.SetAttribute("AssemblyName", System.IO.Path.GetFileName(Assembly.GetEntryAssembly().GetName().CodeBase));
                    _summary.SetAttribute("AssemblyVersion", Assembly.GetEntryAssembly().GetName().Version.ToString(2));
                }
                // The statistics are captured on the first call, so later changes to Result do not
                // reach the cached element.
                _summary.SetAttribute("StartTime", this.Result.Statistics.StartTime.ToString());
                _summary.SetAttribute("EndTime", this.Result.Statistics.EndTime.ToString());
                _summary.SetAttribute("TimeTaken", FormatTimeSpan(this.Result.Statistics.TimeTaken));
                _summary.SetAttribute("FailedRules", this.Result.Statistics.FailedRules.ToString());
                _summary.SetAttribute("FailedFiles", this.Result.Statistics.FailedFiles.ToString());
                _summary.SetAttribute("ErrorsMatched", this.Result.Statistics.ErrorsMatched.ToString());
                _summary.SetAttribute("FilesProcessed", this.Result.Statistics.FilesProcessed.ToString());
                _summary.SetAttribute("FileCount", this.Result.Statistics.FileCount.ToString());
                _summary.SetAttribute("ExecutedRules", this.Result.Statistics.ExecutedRules.ToString());
                _summary.SetAttribute("RuleCount", this.Result.Statistics.RuleCount.ToString());
                _summary.SetAttribute("ReportPath", Settings.Default.ResolvedReportPath);
            }

            return _summary;
        }

        protected String FormatTimeSpan(TimeSpan t)
        {
            // Hours come from TotalHours so spans over a day keep counting. For example, 1 day 2 h
            // 5 min 3 s gives "26:05:03".
            return String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(t.TotalHours), t.Minutes, t.Seconds);
        }

        #endregion
    }
}
