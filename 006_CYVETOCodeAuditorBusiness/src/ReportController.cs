/*
 * Turns one finished JobResult into report output. GenerateReport gets the report object and its
 * XML and stylesheet names from GetReportGenerator and writes the XML into the configured report
 * folder. In Relative mode it also hands the Images and Xsl folders of the application's Reports
 * folder to CommHelper.MoveDirectory for the report folder. It can then e-mail a summary, built by
 * transforming the results with the e-mail template and filling $...$ placeholders with run
 * statistics, optionally adding the images and a full HTML report. Finally it logs run counts. All
 * mail settings come from the first EmailDetails row of the shared settings dataset.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net.Mail;
using System.Data;
using CYVETO.CodeAuditor.Common;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.CodeAuditor.Business
{
    public class ReportController
    {
        /// <summary>
        /// The results every report here is generated from; its Job name also sets the output file
        /// names.
        /// </summary>
        private JobResult _execution;

        public ReportController(JobResult result)
        {
            _execution = result;
        }

        public string ReportDirectory
        {
            // Stored in application settings, so a change made here applies to every controller
            // and every later report.
            get { return Settings.Default.ReportOutputFolder; }
            set { CYVETO.CodeAuditor.Common.Settings.Default.ReportOutputFolder = value; }
        }

        /// <summary>
        /// The folder holding the Images and Xsl folders for the reports: the report folder in
        /// Relative mode, where CopyNeededFilesTo puts them, otherwise the application's Reports
        /// folder.
        /// </summary>
        private string ReportResourcePath
        {
            get
            {
                return Settings.Default.ReportPathType == LocationType.Relative ? this.GetReportPath() :
                    Settings.Default.ResolvedReportPath;
            }
        }

        /// <summary>
        /// Gets the report path of the last job including the actual report file name.
        /// </summary>
        /// <param name="withFileName"></param>
        /// <returns></returns>
        public string GetReportPath(bool withFileName)
        {
            // The file name must match the one GetReportGenerator gives the standard report. A job
            // named "Nightly" gives "Nightly - Standard Report.xml" in ReportDirectory, after
            // StripIllegalCharacters.
            return withFileName ? System.IO.Path.Combine(this.ReportDirectory, 
                CommHelper.StripIllegalCharacters(this._execution.Job.JobName) + " - Standard Report.xml") : 
                this.ReportDirectory;
        }

        /// <summary>
        /// Gets the report path of the last job with just report path.
        /// </summary>
        /// <returns></returns>
        public string GetReportPath()
        {
            return GetReportPath(false);
        }

        /// <summary>
        /// This method should only be used by the GUI. It returns the file path
        /// to where the report was saved. This MAY later be joined up with a new 
        /// method that calls the XML file.
        /// </summary>
        /// <param name="type"></param>
        /// <returns>Path of the report generated</returns>
        public string GenerateReport(ReportType type)
        {
            bool sendEmailSucceed;
            // The e-mail result is discarded because no e-mail is sent on this path.
            return GenerateReport(type, false, out sendEmailSucceed);
        }

        /// <summary>
        /// This methdod will create save the report to the path specified in CYVETO.CodeAuditor.Common.Settings.Default.ReportOutputFolder
        /// and also send an email if neccessary.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="sendEmailNotification">if true, the email will be sent. otherwise the email will not be sent.</param>
        /// <param name="sendEmailSucceed">if the email was sent without error, this value will be true. otherwise this value will be false.</param>
        /// <returns>returns Path of the report generated</returns>
        public string GenerateReport(ReportType type, bool sendEmailNotification, out bool sendEmailSucceed)
        {
            string reportPath = GetReportPath();
            // Starts false, so it stays false when no e-mail is requested.
            sendEmailSucceed = false;

            // Get the results generator, and the paths to the files
            string xmlFile;
            string xsltFile;
            Report report = null;
            // xsltFile stays relative (Xsl/StandardReport.xslt), matching the Xsl folder created
            // under the report folder in Relative mode.
            GetReportGenerator(type, out report, out xmlFile, out xsltFile);
            // Joined with the report folder, then replaced by the path ToXml returns; that
            // returned path is the one mailed, logged and returned.
            xmlFile = System.IO.Path.Combine(reportPath, xmlFile);

            // Tell the result to save itself to the xml file.
            xmlFile = report.ToXml(xmlFile, xsltFile);

            // Any other location type does nothing extra.
            switch (CYVETO.CodeAuditor.Common.Settings.Default.ReportPathType)
            {
                // generate the local report. if the report path is the exactly same as the application dir, 
                // it doesn't copy any file. the default report path is the application dir's Reports directory.
                case LocationType.Relative:
                    CopyNeededFilesTo(GetReportPath());
                    break;
                    // do not create report files. but keeps the path
                case LocationType.Fixed:
                    break;
            }

            if (sendEmailNotification)
            {
                // Exceptions from SendEmailNotification, such as missing mail settings, propagate
                // and skip the usage log.
                sendEmailSucceed = this.SendEmailNotification(xmlFile);
            }

            try
            {
                // Usage logging is best effort: any exception is swallowed so it never changes the
                // returned path.
                LogUsage(xmlFile);
            }
            catch { }

            return xmlFile;
        }

        /// <summary>
        /// Reads JobResultStatistics from specified report xml file path (it is not multi-platform).
        /// </summary>
        /// <param name="reportPath">Fully qualified path name</param>
        /// <returns></returns>
        private JobResultStatistics GetExecutionStatisticsFromReport(string reportPath)
        {
            // Reads the three counts from the first Summary row of the report XML. Any failure
            // resets all three to 0 instead of failing the caller: a missing file, table or
            // column, or a non-integer value. Other statistics keep the values the new object
            // starts with.
            JobResultStatistics statistics = new JobResultStatistics();
            try
            {
                DataSet dataSet = new DataSet();
                dataSet.ReadXml(reportPath);

                statistics.RuleCount = int.Parse(dataSet.Tables["Summary"].Rows[0]["RuleCount"].ToString());
                statistics.ExecutedRules = int.Parse(dataSet.Tables["Summary"].Rows[0]["ExecutedRules"].ToString());
                statistics.FailedRules = int.Parse(dataSet.Tables["Summary"].Rows[0]["FailedRules"].ToString());
            }
            catch
            {
                statistics.FailedRules = 0;
                statistics.ExecutedRules = 0;
                statistics.RuleCount = 0;
            }

            return statistics;
        }

        /// <summary>
        /// Logins the rule process finsihed information to the server.
        /// </summary>
        /// <remarks>
        /// If GUI mode, the result info is read from the Job.@LastResult, otherwise
        /// the result info is read from the report xml.
        /// </remarks>
        /// <param name="xmlFilePath">XML File path</param>
        private void LogUsage(string xmlFilePath)
        {
            JobResultStatistics stats = new JobResultStatistics();

            // GUI runs take statistics from the current job's last result; other run types read
            // them back from the XML just written.
            if (CodeAuditorApplication.Instance.RunType == RunType.WindowsApplication)
            {
                stats = Job.GetCurrentJob().LastResult.Statistics;
            }
            else
            {
                stats = this.GetExecutionStatisticsFromReport(xmlFilePath);
            }

            int failed = stats.FailedRules;
            int executed = stats.ExecutedRules;
            // Passed equals executed minus failed, so 10 executed with 3 failed logs 7 passed and
            // 3 failed. The unregistered flag is the inverse of IsRegistered.
            int passedCount = executed - failed;

            UsageLoggingHelper.LogRuleProcessFinsiehd(CodeAuditorApplication.Instance.RunType, !CodeAuditorApplication.Instance.IsRegistered,
                passedCount, failed, stats.TimeTaken);
        }

        /// <summary>
        /// sends out an email notification to the recipient.
        /// </summary>
        /// <param name="sXmlFile">Full Path to xml file that report generated</param>
        /// <returns></returns>
        public bool SendEmailNotification(string sXmlFile)
        {
            // before sending email, check that the email settings exist.	
            if (CYVETO.CodeAuditor.Common.CodeAuditorConfiguration.CodeAuditorSettingDataSet.EmailDetails.Count <= 0)
            {
                // This check and a non-null answer from TestSmtpServer end in the same
                // ApplicationException, so callers cannot tell the two apart by message.
                throw new ApplicationException("An error occurred while sending the report." + Environment.NewLine +
                                 "Please use the 'Test email button' in " + Application.ProductName + " to fix this problem.");
            }

            // SMTP server

            string smtpServer = CYVETO.CodeAuditor.Common.CodeAuditorConfiguration.CodeAuditorSettingDataSet.EmailDetails[0].SMTP;
            // The port is used only for the TestSmtpServer check; the SmtpClient below is not
            // given one and uses its own default.
            int smtpPort = 25;
            string userName = CYVETO.CodeAuditor.Common.CodeAuditorConfiguration.CodeAuditorSettingDataSet.EmailDetails[0].UserName;
            string password = CYVETO.CodeAuditor.Common.CodeAuditorConfiguration.CodeAuditorSettingDataSet.EmailDetails[0].Password;
            string senderEmail = "info@vendor.example";
            string recipientAddr = CYVETO.CodeAuditor.Common.CodeAuditorConfiguration.CodeAuditorSettingDataSet.EmailDetails[0].ToEmail;
            // Null means the test passed; any other string sends control to the else branch, which
            // throws.
            string sErrorMessage = EmailHandler.TestSmtpServer(smtpServer, smtpPort, userName, password, senderEmail, recipientAddr);
            if (sErrorMessage == null)
            {
                #region create the email body
                // get the report path
                string reporPath = this.GetReportPath();
                Report report = null;

                // Get the results generator, and the paths to the files
                string xmlFile; 
                string xsltFile;

                // Get the summary report.
                GetReportGenerator(ReportType.SummaryReport, out report, out xmlFile, out xsltFile);
                // The summary template is resolved under the application's folder, whereas
                // FullReportAttachment resolves its stylesheet under the report folder.
                xsltFile = System.IO.Path.Combine(BaseConfiguration.ApplicationPath, xsltFile);
                string sContent = report.TransformReport(xsltFile);

                // statistic
                JobResultStatistics stats = _execution.Statistics;
                // With 12 rules, 10 executed and 3 failed, disabled is 12 - 10 = 2 and passed is
                // 10 - 3 = 7.
                sContent = sContent.Replace("$TotalRuleCount$", stats.RuleCount.ToString());
                sContent = sContent.Replace("$EnabledRuleCount$", stats.ExecutedRules.ToString());
                sContent = sContent.Replace("$DisabledRuleCount$", (stats.RuleCount - stats.ExecutedRules).ToString());
                sContent = sContent.Replace("$PassedRuleCount$", (stats.ExecutedRules - stats.FailedRules).ToString());
                sContent = sContent.Replace("$FailedRuleCount$", stats.FailedRules.ToString());
                sContent = sContent.Replace("$ErrorCount$", stats.ErrorsMatched.ToString());
                sContent = sContent.Replace("$ReplacedErrorCount$", stats.ErrorsReplaced.ToString());
                // A local absolute path becomes a file: URI for $ReportPathAbs$, while
                // $ReportPath$ gets the raw path.
                Uri xmlFile_abs = new Uri(sXmlFile);

                Version vers = new Version(Application.ProductVersion);
                string productVersion = vers.ToString(vers.Build < 0 ? 2 : 3);
                const string CYVETO_Website = "http://www.vendor.example/CodeAuditor";
                const string sComment = @"Automate your Code Reviews";
                sContent = sContent.Replace("$ReportPathAbs$", xmlFile_abs.AbsoluteUri);
                sContent = sContent.Replace("$ReportPath$", sXmlFile);
                sContent = sContent.Replace("$ProductVersion$", productVersion);
                sContent = sContent.Replace("$CodeAuditorWebsite$", CYVETO_Website);
                sContent = sContent.Replace("$Comment$", sComment);

                // Images will not be transformed to binary attachments before the email is generated.
                // Therefore adding event handler on SmtpClient will not change image type from relative path to binary attachment.
                // So relative path of images will be used temporarily until we solve this problem.
                string emailBody = @"
				<html>
					<head>
					</head>
					<body>
						" + sContent + @"
						<img src='ft_cyveto.gif' width='0' height='0' style='display: none' />
						<img src='reportCyvetoLogo.gif' width='0' height='0' style='display: none' />
						<img src='plus.gif' width='0' height='0' style='display: none' />
						<img src='minus.gif' width='0' height='0' style='display: none' />
					</body>
				</html>
				";
                #endregion

                #region construct email message
                // Subject, CC, BCC and the detail flag all come from the first EmailDetails row,
                // the same row as the server and recipient.
                string emailSubject = CYVETO.CodeAuditor.Common.CodeAuditorConfiguration.CodeAuditorSettingDataSet.EmailDetails[0].Subject;

                try
                {
                    // Disposing the message also disposes the attachments it holds, releasing
                    // their files.
                    using (MailMessage msgEmail = new MailMessage(senderEmail, recipientAddr))
                    {
                        // set mail format of the message. the message is sent using HTML, so set this property is true.
                        msgEmail.IsBodyHtml = true;

                        string ccAddress = CYVETO.CodeAuditor.Common.CodeAuditorConfiguration.CodeAuditorSettingDataSet.EmailDetails[0].CCEmail;
                        // An empty CC or BCC string adds no address. A non-empty one that is not a
                        // valid address makes MailAddress throw FormatException, which the
                        // SmtpException handler does not catch.
                        if (ccAddress != "")
                        {
                            MailAddress cc = new MailAddress(ccAddress);
                            msgEmail.CC.Add(cc);
                        }
                        ccAddress = CYVETO.CodeAuditor.Common.CodeAuditorConfiguration.CodeAuditorSettingDataSet.EmailDetails[0].BccEmail;
                        if (ccAddress != "")
                        {
                            MailAddress ccBcc = new MailAddress(ccAddress);
                            msgEmail.Bcc.Add(ccBcc);
                        }
                        // set the subject encoding
                        msgEmail.SubjectEncoding = Encoding.UTF8;
                        // mail subject
                        msgEmail.Subject = emailSubject;
                        // set the content encoding
                        msgEmail.BodyEncoding = Encoding.UTF8;
                        // mail body
                        msgEmail.Body = emailBody;

                        bool isDetailReport = CodeAuditorConfiguration.CodeAuditorSettingDataSet.EmailDetails[0].isDetailReport;
                        // The images are read from the Images directory of ReportResourcePath. A
                        // missing file makes Attachment throw, which is not an SmtpException.
                        if (isDetailReport)
                        {
                            // add attachment
                            string imagesPath = System.IO.Path.Combine(ReportResourcePath, "Images");
                            msgEmail.Attachments.Add(new Attachment(System.IO.Path.Combine(imagesPath, "ft_cyveto.gif")));
                            msgEmail.Attachments.Add(new Attachment(System.IO.Path.Combine(imagesPath, "reportCyvetoLogo.gif")));
                            msgEmail.Attachments.Add(new Attachment(System.IO.Path.Combine(imagesPath, "plus.gif")));
                            msgEmail.Attachments.Add(new Attachment(System.IO.Path.Combine(imagesPath, "minus.gif")));

                            // Detail Report
                            // add attachment
                            string fileReport;
                            // Renders the standard report to an .htm file in the report folder and
                            // attaches it.
                            this.FullReportAttachment(out fileReport, reporPath);
                            msgEmail.Attachments.Add(new Attachment(fileReport));
                        }

                        // add message to Mail
                        SmtpClient smtp = new SmtpClient();
                        smtp.Host = smtpServer;
                        // With default credentials off and no Credentials set, the client sends no
                        // credentials, which is what happens for an empty user name.
                        smtp.UseDefaultCredentials = false;
                        // if username or pass is EMPTY, there is no need to input username and pass.

                        if (userName != "")
                        {
                            // login with user information
                            smtp.Credentials = new System.Net.NetworkCredential(userName, password);
                        }
                        smtp.Send(msgEmail);
                    }
                } // end of try block
                catch (SmtpException sec)
                {
                    // Only SMTP failures are reported here, as a message box, and give a false
                    // result; success returns true below.
                    MessageBoxHelper.ShowError(null, "SMTP server error message: " + sec.Message);
                    return false;
                }
                #endregion
            }
            else
            {
                throw new ApplicationException("An error occurred while sending the report." + Environment.NewLine +
                                 "Please use the 'Test email button' in " + Application.ProductName + " to fix this problem.");
            }
            return true;
        }

        /// <summary>
        /// Transforms the standard report with Xsl/StandardReport.xslt from ReportResourcePath.
        /// The result is written as UTF-8 to the report folder, under the name CreateNewFileName
        /// returns.
        /// </summary>
        private void FullReportAttachment(out string fileReport, string sReportPath)
        {
            // Get the results generator, and the paths to the files
            string xmlFile;
            string xsltFile;
            Report report;
            GetReportGenerator(ReportType.StandardReport, out report, out xmlFile, out xsltFile);

            xsltFile = System.IO.Path.Combine(ReportResourcePath, xsltFile);
            string sTransformReport = report.TransformReport(xsltFile);
            // FileMode.CreateNew throws IOException if this file already exists, so an existing
            // file is never overwritten.
            fileReport = CommHelper.CreateNewFileName(System.IO.Path.Combine(sReportPath, "TorteRiaReport.htm"));

            //check whether this file will be created successfully
            FileStream fshtml = new FileStream(fileReport, FileMode.CreateNew);
            fshtml.Write(Encoding.UTF8.GetBytes(sTransformReport), 0, Encoding.UTF8.GetByteCount(sTransformReport));
            fshtml.Close();
        }

        /// <summary>
        /// This method is responsible for creating the XML and XSLT information
        /// on how to output for an execution. We might have more types later.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="generator"></param>
        /// <param name="defaultXml"></param>
        /// <param name="defaultXslt"></param>
        private void GetReportGenerator(ReportType type, out Report generator, out string defaultXml, out string defaultXslt)
        {
            // Both cases build from the same _execution and differ in generator type, XML name and
            // stylesheet; a job named "Nightly" gives "Nightly Summary.xml" for the summary. Any
            // other ReportType throws ApplicationException.
            switch (type)
            {
                case ReportType.StandardReport:
                    generator = ReportFactory.Create(ReportType.StandardReport, _execution);
                    defaultXml = CommHelper.StripIllegalCharacters(_execution.Job.JobName) + " - Standard Report.xml";
                    // This path is relative to the report folder, while the summary template's
                    // path is relative to the application folder.
                    defaultXslt = "Xsl/StandardReport.xslt";
                    break;
                case ReportType.SummaryReport:
                    generator = ReportFactory.Create(ReportType.SummaryReport, _execution);
                    defaultXml = CommHelper.StripIllegalCharacters(_execution.Job.JobName) + " Summary.xml";
                    defaultXslt = "Reports/Xsl/EmailTemplate.xslt";
                    break;
                default:
                    throw new ApplicationException("A request for an unsupported type of report is made.");
            }
        }

        /// <summary>
        /// copies images and xsl in "Reports" directory of the current application dir to the output report dir.
        /// </summary>
        /// <param name="Path">Report Path</param>
        private void CopyNeededFilesTo(string Path)
        {
            // The parameter named Path hides System.IO.Path, hence the fully qualified calls.
            string startPath = BaseConfiguration.ApplicationPath;
            // CreateDirectory does nothing when the folder exists, so repeated reports reuse the
            // same Images and Xsl folders.
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "Images"));
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "Xsl"));
            // move image directory
            string sourceDirName = System.IO.Path.Combine(System.IO.Path.Combine(startPath, "Reports"), "Images");
            string destDirName = System.IO.Path.Combine(Path, "Images");
            CYVETO.CodeAuditor.Common.CommHelper.MoveDirectory(sourceDirName, destDirName);
            // move XLS directory
            sourceDirName = System.IO.Path.Combine(System.IO.Path.Combine(startPath, "Reports"), "Xsl");
            destDirName = System.IO.Path.Combine(Path, "Xsl");
            CYVETO.CodeAuditor.Common.CommHelper.MoveDirectory(sourceDirName, destDirName);
        }
    }
}
