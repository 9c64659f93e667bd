/*
 * Holds the results of one audit in three static lists, filled by AuditHelper.runAuditor and
 * cleared by AuditHelper.finishAudit. It turns them into output: text for the IDE output pane,
 * reports opened in the default browser, and pass rates computed from rule counts.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;

using CYVETO.HealthAuditor.Business;
using CYVETO.HealthAuditor.Common;
using CYVETO.HealthAuditor.DataRetrieval;
using CYVETO.HealthAuditor.BusinessServiceInterfaces;
using Microsoft.Win32;

namespace CYVETO.HealthAuditor.BaseVSAddIn
{
    public sealed class AuditResultHelper
    {
        //members that collect results
        public static List<VSOutput> VSOutputList = new List<VSOutput>();
        public static List<Report> ReportList = new List<Report>();
        public static List<Result> ResultList = new List<Result>();

        //structs
        public struct VSOutput
        {
            public string AuditProviderName;
            public string OutputText;
            public VSOutput(string name, string output)
            {
                AuditProviderName = name;
                OutputText = output;
            }
        }

        public struct Report
        {
            public string AuditProviderName;
            public string ReportPath;
            public Report(string name, string path)
            {
                AuditProviderName = name;
                ReportPath = path;
            }
        }

        public struct Result
        {
            public string AuditProviderName;
            /// <summary>
            /// Percentage as produced by calculatePercentage, rounded to two decimals.
            /// </summary>
            public double PassedPercent;
            public Result(string name, double passedPercent)
            {
                AuditProviderName = name;
                PassedPercent = passedPercent;
            }
        }

        #region methods
        public static void WriteAllToVSOutputPane()
        {
            foreach (VSOutput output in VSOutputList)
            {
                ConnectHelper.VSInstance.WriteToVSOutputPane(output.AuditProviderName, output.OutputText);
            }
        }

        public static void OpenAllReports()
        {
            foreach (Report report in ReportList)
            {
                try
                {
                    // The report path is quoted so that spaces in it reach the browser as one
                    // argument.
                    Process.Start(getDefaultBrowser(), "\"" + report.ReportPath + "\"");
                }
                catch (Win32Exception winex)
                {
                    // Only codes 2 and 5 get a message; any other Win32 failure is skipped
                    // silently, and the next report is still tried.
                    if (winex.NativeErrorCode == 2)
                    {
                        CYVETO.HealthAuditor.Business.Common.ShowErrorMessage("There was an error while trying to open system default Internet browser.");
                    }
                    else if (winex.NativeErrorCode == 5)
                    {
                        CYVETO.HealthAuditor.Business.Common.ShowErrorMessage("You do not have permission to open system default Internet browser.");
                    }
                }
            }
        }

        /// <summary>
        /// Reads the command registered for HTTP and extracts its executable. A missing key, an
        /// empty value, no match or any exception falls back to iexplore.exe.
        /// </summary>
        private static string getDefaultBrowser()
        {
            try
            {
                using (RegistryKey httpKey = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command"))

                if (httpKey != null)
                {
                    string strBrowser = (string)httpKey.GetValue("");

                    if (strBrowser != null && strBrowser != "")
                    {
                        // Skips leading quotes and greedily takes the text up to the last "exe":
                        // "C:\Apps\web.exe" -- "%1" gives C:\Apps\web.exe.
                        Match m = Regex.Match(strBrowser, @"(?ix-smn: (?:\x22*)(?<EXE>.*.exe))");

                        if (m.Success)
                        {
                            return m.Groups["EXE"].Value;
                        }
                    }
                }

                return "iexplore.exe";
            }
            catch (Exception)
            {
                return "iexplore.exe";
            }            
        }

        /// <summary>
        /// Divides passed rules by run rules and rounds to two decimals by formatting and parsing
        /// back: 40 run and 3 failed give 37/40 = 92.5.
        /// </summary>
        public static double calculatePercentage (AuditResult result)
        {
            int passed = result.RunRules - result.FailedRules;

            double passedPercent = double.Parse(((double)passed / (double)result.RunRules * 100).ToString("0.00"));

            return passedPercent; 
        }

        #endregion

    }
}
