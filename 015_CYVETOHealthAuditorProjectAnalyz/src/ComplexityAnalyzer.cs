/*
 * Measures the average cyclomatic complexity of a compiled assembly by running an external metrics
 * executable and reading the XML it writes to standard output. AnalyzeComplexity first copies the
 * assembly into a work folder under the auditor's DLL location. It then launches the tool, parses
 * the totalCCAverage value from the captured XML, shows that value in a message box and deletes
 * the matching files from the work folder. GetProjectsToAnalyze runs this for each given project
 * whose name appears in the saved scan list.
 */
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Xml;
using System.Data;
using CYVETO.HealthAuditor.Business;
using CYVETO.HealthAuditor.Common;
using System.Windows.Forms;

namespace CYVETO.HealthAuditor.ProjectAnalyzer
{
    public class ComplexityAnalyzer
    {
        public ComplexityAnalyzer()
        {
        }

        public static void AnalyzeComplexity(string assemblyPath)
        {
            // The work folder sits under the auditor's DLL location, so repeated calls reuse the
            // same folder and the cleanup step looks in that same place.
            string tempFolder = Path.Combine(Business.Common.HealthAuditorDllLocation(), "ComplexityAnalyzer");
            if (!Directory.Exists(tempFolder))
            {
                Directory.CreateDirectory(tempFolder);
            }

            string tempFile = Path.Combine(tempFolder, Path.GetFileName(assemblyPath));            
            // Overwrite is on, so a copy left from an earlier run of the same assembly does not
            // make this call throw.
            File.Copy(assemblyPath, tempFile, true);

            string analyzerExe = @"CCMetrics.exe";
            // {0} receives the assembly path and {1} the SDK Bin path from Core.GetSDKPath, which
            // is empty when no SDK is registered; the quotes keep paths containing spaces as
            // single arguments.
            string commandLineFormat = @"""{0}"" /b /m 0 /f ""{1}"" /x";
            string xmlResult = runAnalyzerExe(analyzerExe, string.Format(commandLineFormat, assemblyPath, Core.GetSDKPath));

            MessageBox.Show(getComplexityValueFromXml(xmlResult).ToString());

            deleteGeneratedFiles(tempFolder, assemblyPath);
        }

        private static double getComplexityValueFromXml(string xmlOutput)
        {
            XmlTextReader reader = new XmlTextReader(new StringReader(xmlOutput));
            reader.XmlResolver = null;
            DataSet ds = new DataSet();
            ds.ReadXml(reader);

            // DataSet.ReadXml infers tables from the element structure, so the output must contain
            // a totalCCAverage element carrying a value; if it is absent, this lookup throws
            // instead of returning a number.
            return double.Parse(ds.Tables["totalCCAverage"].Rows[0]["value"].ToString());

        }

        private static string runAnalyzerExe(string analyzerExe, string commandLine)
        {
            Process process = new Process();
            ProcessStartInfo psInfo = new ProcessStartInfo(analyzerExe);
            psInfo.WorkingDirectory = Business.Common.HealthAuditorDllLocation();
            psInfo.Arguments = commandLine;
            psInfo.UseShellExecute = false;
            psInfo.RedirectStandardOutput = true;
            psInfo.CreateNoWindow = true;
            process.StartInfo = psInfo;

            process.Start();

            // Standard output is read to the end before WaitForExit, so the child cannot stall on
            // a full output pipe while this method waits for it.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            process.Dispose();

            return output;
        }

        private static void deleteGeneratedFiles(string tempFolder, string assemblyFileName)
        {
            // For C:\bin\App.dll the pattern is App*, which matches the copied App.dll and any
            // other file in the work folder whose name starts with App; the folder itself is kept.
            string[] files = Directory.GetFiles(tempFolder, Path.GetFileNameWithoutExtension(assemblyFileName) + "*");

            foreach (string fileToDelete in files)
            {
                File.Delete(fileToDelete);
            }
        }

        /// <summary>
        /// calculate complexity of user chosen project to analyze (refer to project files list)
        /// </summary>
        public void GetProjectsToAnalyze(Project[] projects)
        {
            ArrayList projectList = new ArrayList();		// list to hold Project objects
            DataTable dataFile = Configuration.ReadProjectsToScanXml(Configuration.SolutionScanListXmlFilename);

            foreach (Project p in projects)
            {
                // Single quotes are doubled so the name stays one literal inside the Select
                // filter, e.g. O'Neil becomes 'O''Neil'; a null name is matched as empty.
                if (dataFile.Select("Name = '" + (p.Name ?? "").Replace("'", "''") + "'").Length > 0)
                {
                    projectList.Add(p);
                    AnalyzeComplexity(p.AssemblyFile);
                }
            }
        }
    }
}
