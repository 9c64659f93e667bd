/*
 * Produces a summary-only report. An XSLT transforms a document holding just a Report root and the
 * imported Summary statistics element into text. Writing the report as an XML file is not offered.
 */
using System.Xml;
using System;
using System.Text;
using System.IO;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Data.OleDb;

namespace CYVETO.CodeAuditor.Business
{
    /// <summary>
    /// Report that shows the Standard report ordered and grouped by type then severity
    /// </summary>
    public class SummaryReport : Report
    {
        public SummaryReport(JobResult result)
            : base(result)
        {
        }

        #region Public Methods and Properties

        public override String ToXml(String targetFile, String xslFile)
        {
            // Callers must use TransformReport, because this always throws.
            throw new NotSupportedException();
        }

        public override String TransformReport(String xslFile)
        {
            XmlDocument xmlDocument = new XmlDocument();

            xmlDocument.AppendChild(
                xmlDocument.CreateElement("Report"));

            XmlElement summary = this.GetSummary();

            xmlDocument.DocumentElement.AppendChild(
                xmlDocument.ImportNode(summary, true));

            XslTransform transformer = new XslTransform();
            StringBuilder strBuild = new StringBuilder();
            StringWriter sWriter = new StringWriter(strBuild);

            transformer.Load(xslFile);

            XsltArgumentList arguments = new XsltArgumentList();
            // The stylesheet receives MakeHtmlHeader "True". The XmlUrlResolver lets the
            // stylesheet load external resources, which the standard report's null resolver does
            // not.
            arguments.AddParam("MakeHtmlHeader", "", "True");
            transformer.Transform(xmlDocument, arguments, sWriter, new XmlUrlResolver());

            return strBuild.ToString();
        }

        #endregion
    }
}
