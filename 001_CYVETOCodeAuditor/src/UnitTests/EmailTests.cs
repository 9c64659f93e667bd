/*
 * The e-mail job: the SMTP stand-in is probed with EmailHandler as the wizard's e-mail page does,
 * a wrong host gives its message, and the run page's report step e-mails the run's summary to the
 * stand-in on port 25, the port the code uses, at the host that the settings name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using NUnit.Framework;

using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Common;
using Path = System.IO.Path;

namespace CYVETO.CodeAuditor.UnitTests
{
    [TestFixture]
    public class EmailTests : TempDatabaseTests
    {
        [Test]
        public void ProbesServerAndEmailsSummary()
        {
            StringAssert.Contains("no-such-host.invalid", EmailHandler.TestSmtpServer("no-such-host.invalid", 25, null, null, "info@codeauditor.example", "team@example.org"));

            JobResult result = RunEmptyCatchJob();
            SettingsData.Args[0].ShouldSendEmail = true;
            EmailDetails().ToEmail = "team@example.org";
            EmailDetails().Subject = "Nightly audit";
            EmailDetails().SMTP = "127.0.0.1";
            ReportController controller = new ReportController(result);
            controller.ReportDirectory = Path.Combine(Folder, "Reports");
            string mailFolder = Path.Combine(Folder, "Mail");
            bool sent;

            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(BaseConfiguration.ApplicationPath, "SmtpServer.exe") + "\" 25 \"" + mailFolder + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process server = Process.Start(start))
            {
                try
                {
                    StringAssert.StartsWith("SMTP stand-in listening", server.StandardOutput.ReadLine(), "The SMTP stand-in could not listen on port 25.");
                    Assert.IsNull(EmailHandler.TestSmtpServer("127.0.0.1", 25, "auditor", "secret", "info@codeauditor.example", "team@example.org"));
                    controller.GenerateReport(ReportType.StandardReport, CodeAuditorConfiguration.Instance.ShouldSendEmail, out sent);
                }
                finally
                {
                    if (!server.HasExited)
                        server.Kill();
                    server.WaitForExit();
                }
            }

            Assert.IsTrue(sent);
            string[] mails = Directory.GetFiles(mailFolder, "*.eml");
            Assert.AreEqual(1, mails.Length);
            string mail = File.ReadAllText(mails[0]);
            StringAssert.Contains("Subject: Nightly audit", mail);
            // the summary, its figures and the report's path in place of every $...$ token
            string body = Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(mail.IndexOf("\r\n\r\n")).Trim()));
            StringAssert.Contains("Nightly - Standard Report.xml", body);
            StringAssert.DoesNotContain("$", body);
        }
    }
}
