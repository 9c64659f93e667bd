/*
 * Creates the report object for a ReportType. It also holds two static switches the reports read.
 * When DirectoryToScan is set, StandardReport uses those directories instead of the job's stored
 * paths. isVSAddin changes the summary's assembly attributes and marks those path rows as Visual
 * Studio solutions.
 */
using CYVETO.CodeAuditor.Common;
using System;

namespace CYVETO.CodeAuditor.Business
{
    public class ReportFactory
    {
        public static string[] DirectoryToScan = null;
        public static bool isVSAddin = false;

        public static Report Create(ReportType type, JobResult jobResult)
        {
            Report report = null;

            switch (type)
            {
                case ReportType.StandardReport:
                    report = new StandardReport(jobResult);
                    break;

                case ReportType.SummaryReport:
                    report = new SummaryReport(jobResult);
                    break;

                default:
                    // Any type without a case here throws.
                    throw new NotSupportedException(String.Format("The report type '{0}' is unknown and not supported.", type.ToString()));
            }

            return report;
        }
    }
}
