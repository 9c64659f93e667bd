/*
 * The report job: the standard report of a run is written as XML with its stylesheet instruction
 * into the report folder, with the Xsl and Images folders copied beside it, so that the copied
 * stylesheet shows the run's failures.
 */
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using NUnit.Framework;

using CYVETO.CodeAuditor.Business;
using Path = System.IO.Path;

namespace CYVETO.CodeAuditor.UnitTests
{
    [TestFixture]
    public class ReportTests : TempDatabaseTests
    {
        [Test]
        public void WritesStandardReport()
        {
            ReportController controller = new ReportController(RunEmptyCatchJob());
            controller.ReportDirectory = Path.Combine(Folder, "Reports");
            string xmlFile = controller.GenerateReport(ReportType.StandardReport);

            Assert.AreEqual(Path.Combine(Folder, "Reports", "Nightly - Standard Report.xml"), xmlFile);
            XmlDocument report = new XmlDocument();
            report.Load(xmlFile);
            Assert.AreEqual("type='text/xsl' href='./Xsl/StandardReport.xslt'", report.SelectSingleNode("processing-instruction('xml-stylesheet')").Value);
            Assert.AreEqual("3", report.SelectSingleNode("/CodeAuditorDataSet/Report[RuleID=1]/LineNumber").InnerText);
            Assert.AreEqual("1", report.SelectSingleNode("/CodeAuditorDataSet/Summary/@FailedRules").Value);
            Assert.IsTrue(File.Exists(Path.Combine(Folder, "Reports", "Images", "plus.gif")));

            XslCompiledTransform stylesheet = new XslCompiledTransform();
            stylesheet.Load(Path.Combine(Folder, "Reports", "Xsl", "StandardReport.xslt"));
            StringWriter html = new StringWriter();
            stylesheet.Transform(report, null, html);
            StringAssert.Contains("Code Auditor Report - Nightly", html.ToString());
            StringAssert.Contains("Store.cs", html.ToString());
        }
    }
}
