/*
 * Builds the full violation report for one job. The constructor loads that job's Report, Job and
 * Path rows from the database into a private data set. It then copies in the job's rules, their
 * exceptions and the job-rule links from the shared in-memory data set, plus every rule with a
 * negative ID. ToXml saves that data with the summary and a stylesheet instruction as an XML file.
 * TransformReport applies an XSLT to the same data and returns the text.
 */
using System.Xml;
using System.Xml.Xsl;
using System.Data;
using Mono.Data.Sqlite;
using System.IO;
using CYVETO.CodeAuditor.Common;
using System;

namespace CYVETO.CodeAuditor.Business
{
    /// <summary>
    /// This report shows any processing errors and all the rule violations
    /// collected during a given job execution
    /// </summary>
    public class StandardReport : Report
    {
        #region Member Variables

        /// <summary>
        /// This private data set holds only this job's rows, apart from every negative-ID rule.
        /// </summary>
        private CodeAuditorDataSet _codeAuditorData;

        #endregion
        #region Construction

        public StandardReport(JobResult result) : base(result)
        {
            // The connection is closed in the finally block whether or not loading fails.
            SqliteConnection myConnect = new SqliteConnection();
            try
            {
                myConnect.ConnectionString = CYVETO.CodeAuditor.Data.Data.GetSqliteConnectionString(CodeAuditorConfiguration.Instance.GetDbConnectionString());
                myConnect.Open();

                // '?' placeholders bind by position, so parameters must be added in
                // placeholder order. The tabs are only whitespace.
                String strSQL = "SELECT\tFileName, LineNumber, \t\tReplacedLines, Notes, \t\tIsIgnored, RuleID, PathID " +
                    "FROM\tReport " +
                    "WHERE\tJobID = ?" +
                    " ORDER BY FileName";

                SqliteDataAdapter myReportAdaptor = new SqliteDataAdapter(strSQL, myConnect);
                myReportAdaptor.SelectCommand.Parameters.AddWithValue("JobID", Result.Job.JobId);

                _codeAuditorData = new CodeAuditorDataSet();
                // The data set is filled only partly, so relations to rows that were never loaded
                // would otherwise raise constraint errors.
                _codeAuditorData.EnforceConstraints = false;

                // Only relevent execution
                myReportAdaptor.Fill(_codeAuditorData, "Report");
                myReportAdaptor = new SqliteDataAdapter("SELECT * FROM Job WHERE JobID=?", myConnect);
                myReportAdaptor.SelectCommand.Parameters.AddWithValue("JobID", Result.Job.JobId);
                myReportAdaptor.Fill(_codeAuditorData, "Job");

                // With no directory override the job's stored paths are loaded. Otherwise one
                // enabled Path row is built per directory.
                if (ReportFactory.DirectoryToScan == null)
                {
                    myReportAdaptor = new SqliteDataAdapter("SELECT * FROM Path WHERE JobID=?", myConnect);
                    myReportAdaptor.SelectCommand.Parameters.AddWithValue("JobID", Result.Job.JobId);
                    myReportAdaptor.Fill(_codeAuditorData, "Path");
                }
                else
                {
                    for (int i = 0; i < ReportFactory.DirectoryToScan.Length; i++)
                    {
                        DataRow cRow = _codeAuditorData.Tables["Path"].NewRow();
                        cRow["PathLoc"] = ReportFactory.DirectoryToScan[i];
                        cRow["PathEnabled"] = "true";
                        if (ReportFactory.isVSAddin)
                        {
                            cRow["PathType"] = PathTypes.VSFile;
                            // Add-in rows get IDs -10, -11, -12 for i = 0, 1, 2. Outside add-in
                            // mode, PathType and PathID stay at their column defaults.
                            cRow["PathID"] = Constant.VSAddIn_PathID - i;
                        }
                        _codeAuditorData.Tables["Path"].Rows.Add(cRow);
                    }
                }

                // Only relevant rules schemas
                CodeAuditorDataSet CADst = CodeAuditorApplication.Instance.CodeAuditorDst;


                // Subset the rules table
                foreach (DataRow ruleDataRow in CADst.JobRule.Select("JobID=" + Result.Job.JobId))
                {
                    CodeAuditorDataSet.JobRuleRow jobRuleRow = (CodeAuditorDataSet.JobRuleRow)ruleDataRow;
                    _codeAuditorData.Rule.ImportRow(CADst.Rule.FindByRuleID(jobRuleRow.RuleID));

                    // Subset the rule exception table
                    for (int j = 0; j < CADst.RuleException.Select("RuleID=" + jobRuleRow.RuleID).Length; j++)
                    {
                        DataRow ruleExceptionRow = CADst.RuleException.Select("RuleID=" + jobRuleRow.RuleID)[j];
                        CodeAuditorDataSet.RuleExceptionRow ruleExceptionDataRow = (CodeAuditorDataSet.RuleExceptionRow)ruleExceptionRow;
                        _codeAuditorData.RuleException.ImportRow(ruleExceptionDataRow);
                    }

                    _codeAuditorData.JobRule.ImportRow(jobRuleRow);
                }

                // Rules with negative IDs are copied whatever the job, so they are always present
                // in the report data.
                foreach (DataRow ruleDataRow in CADst.Rule.Select("RuleID < 0"))
                {
                    CodeAuditorDataSet.RuleRow codeAuditorRuleRow = (CodeAuditorDataSet.RuleRow)ruleDataRow;
                    _codeAuditorData.Rule.ImportRow(codeAuditorRuleRow);
                }
            }
            finally
            {
                myConnect.Close();
            }
        }

        #endregion
        #region Public Methods and Properties

        public override String ToXml(String targetFile, String xslFile)
        {
            // Use XmlDocument, so we can easily change the Report XSL setting
            XmlDocument xmlDocument = new XmlDocument();

            // With an empty namespace the elements are written unqualified, so the plain XPath
            // below can match them.
            _codeAuditorData.Namespace = "";
            xmlDocument.LoadXml(_codeAuditorData.GetXml());

            string basePath = System.Windows.Forms.Application.StartupPath;
            // set the directory path in the xml file to correct format so that in report -> left hand panel the images are correctly displayed
            foreach (XmlNode pathType in xmlDocument.SelectNodes("/CodeAuditorDataSet/Path/PathLoc"))
            {
                if (pathType.InnerText.StartsWith("~"))
                {
                    string fullPath = basePath + pathType.InnerText.Substring(1);
                    Uri formattedFilePath = new Uri(fullPath);
                    pathType.InnerText = formattedFilePath.ToString();
                }
            }

            XmlElement summary = this.GetSummary();

            xmlDocument.DocumentElement.AppendChild(
                xmlDocument.ImportNode(summary, true));

            // Both instructions are inserted before the root, so the file reads declaration, then
            // stylesheet, then data.
            xmlDocument.InsertBefore(
                xmlDocument.CreateProcessingInstruction("xml", "version='1.0' standalone='yes'"), xmlDocument.DocumentElement);
            String xslFileDir = System.IO.Path.Combine(Settings.Default.ResolvedReportPath, xslFile);

            // try to get URI from abosulte path (if relative path specified, set relative path)
            if (Settings.Default.ReportPathType == LocationType.Fixed)
            {
                // An absolute report path becomes a file URI. A relative one is kept as a path.
                xslFileDir = new Uri(xslFileDir).ToString();
            }

            xmlDocument.InsertBefore(xmlDocument.CreateProcessingInstruction(
                "xml-stylesheet", String.Format("type='text/xsl' href='{0}'", xslFileDir)), xmlDocument.DocumentElement);

            // Save to disk as a file
            int count = 0;
            // An IOException moves to a name from CommHelper.CreateNewFileName and retries. The
            // 21st failure rethrows, so the returned path may differ from the one passed in.
            while (true)
            {
                try
                {
                    string dirName = System.IO.Path.GetDirectoryName(targetFile);
                    if (!Directory.Exists(dirName))
                    {
                        Directory.CreateDirectory(dirName);
                    }
                    xmlDocument.Save(targetFile);
                    break;
                }
                catch (IOException)
                {
                    if (++count > 20) throw;
                    targetFile = CommHelper.CreateNewFileName(targetFile);
                }
            }
            return targetFile;
        }

        public override String TransformReport(String xslFile)
        {
            XslTransform transformer = new XslTransform();

            transformer.Load(xslFile);

            XmlDocument xmlDocument = new XmlDocument();

            // This builds the same data document as ToXml, but with no path rewriting and no
            // processing instructions.
            _codeAuditorData.Namespace = "";
            xmlDocument.LoadXml(_codeAuditorData.GetXml());

            XmlElement summary = this.GetSummary();

            xmlDocument.DocumentElement.AppendChild(
                xmlDocument.ImportNode(summary, true));

            XsltArgumentList arguments = new XsltArgumentList();
            // The stylesheet receives RootPath, in no namespace, with the value "../".
            arguments.AddParam("RootPath", "", "../");

            StringWriter sWriter = new StringWriter();

            // The null resolver leaves external references in the stylesheet unresolved during the
            // transform.
            transformer.Transform(xmlDocument, arguments, sWriter, null);
            
            return sWriter.ToString();
        }

        #endregion
    }
}
