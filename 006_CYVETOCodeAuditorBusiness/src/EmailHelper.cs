/*
 * Sends the standard report for a job result by email when the saved settings ask for it, and
 * tells the user the outcome in a message box.
 */
using System.Windows.Forms;
using CYVETO.CodeAuditor.Common;
using System;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.CodeAuditor.Business
{
    public class EmailHelper
    {
        /// <summary>
        /// Sends an email constructed with the current result.
        /// </summary>
        public static void SendEmail(JobResult results)
        {
            // Missing settings rows throw before anything is generated.
            if (CodeAuditorConfiguration.CodeAuditorSettingDataSet.Args.Count <= 0)
            {
                throw new ApplicationException("Project File format is not correct, please reload CYVETO Code Auditor and save your file again.");
            }
            if (CodeAuditorConfiguration.CodeAuditorSettingDataSet.Args[0].ShouldSendEmail == false)
            {
                // When email is turned off in the settings, this returns without any message.
                return;
            }
            // The first EmailDetails row supplies the address, which is used here only in the
            // confirmation text.
            string email = CodeAuditorConfiguration.CodeAuditorSettingDataSet.EmailDetails[0].ToEmail;
            try
            {
                ReportController reportController = new ReportController(results);

                Boolean includeCssFriendlyEnding = true;
                Boolean createdReport;

                reportController.GenerateReport(ReportType.StandardReport, includeCssFriendlyEnding, out createdReport);

                // The confirmation shows only when the controller reports a created report.
                if (createdReport)
                {
                    MessageBoxHelper.ShowInformation(null, "The report has been emailed to " + email + ".");
                }
            }
            catch (System.Web.HttpException)
            {
                MessageBoxHelper.ShowError(null, "An error occurred while sending the report." + "\n\n" + "Please check your Email settings are correct.");
            }
        }
    }
}
