/*
 * Counts IL statements per project by disassembling each assembly with ildasm from the SDK Bin
 * folder and counting the .line directives in its text output. Results are held in static state, a
 * list of name and count pairs plus a running total. CheckAllProjects or CheckSelectedProjects
 * clears and refills that state, and GetProjectResult and GetAllResult read it afterwards. A check
 * call must therefore come before the getters, and each check replaces the previous results. Every
 * assembly is copied into a work folder under the auditor's DLL location, and the copy, and the
 * folder when it is empty, are removed afterwards.
 */
using System;
using System.IO;
using System.Collections;
using CYVETO.HealthAuditor.Business;
using CYVETO.HealthAuditor.Common;
using System.Data;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace CYVETO.HealthAuditor.ProjectAnalyzer
{
    public class StatementCounter
    {
        public StatementCounter()
        {

        }

        /// <summary>
        /// Stored boxed in the ArrayList, so each foreach over the list yields a copy of the entry.
        /// </summary>
        struct ProjectStatementCount
        {
            public string ProjectName;
            public int StatementCount;
        };

        /// <summary>
        /// Static, so results outlive any instance and stay readable between a check and later
        /// getter calls until the next check clears them.
        /// </summary>
        private static ArrayList projectList = new ArrayList();
        private static int totalStatementCount = 0;

        private static void analyzeProject(string name, string assemblyFile)
        {

            // An assembly path of "" is skipped and gets no entry, so GetProjectResult later
            // returns 0 for that project.
            if (assemblyFile != "")
            {
                bool isExisting = false;

                // The first entry for a name wins: a repeated name is neither counted again nor
                // added to the total.
                foreach (ProjectStatementCount pj in projectList)
                {
                    if (pj.ProjectName == name)
                        isExisting = true;
                }

                if (!isExisting)
                {
                    ProjectStatementCount projectStatementCount;
                    projectStatementCount.ProjectName = name;
                    projectStatementCount.StatementCount = CountStatement(assemblyFile);
                    // Example: projects counting 120 and 80 statements leave a total of 200.
                    totalStatementCount = totalStatementCount + projectStatementCount.StatementCount;

                    projectList.Add(projectStatementCount);
                }
            }
        }

        public static void CheckAllProjects(Project[] projects)
        {
            projectList.Clear();
            totalStatementCount = 0;

            foreach (Project p in projects)
                analyzeProject(p.Name, p.AssemblyFile);
        }

        public static void CheckSelectedProjects()
        {
            projectList.Clear();
            totalStatementCount = 0;

            // The names and assembly paths come from the saved scan list rather than from a
            // passed-in array.
            ProjectsToScanDataSet.ProjectsDataTable projectsDataTable = Configuration.ReadProjectsToScanXml(Configuration.SolutionScanListXmlFilename);

            foreach (ProjectsToScanDataSet.ProjectsRow rw in projectsDataTable)
                analyzeProject(rw.Name, rw.AssemblyFile);
        }

        public static int GetProjectResult(string projectName)
        {
            foreach (ProjectStatementCount pj in projectList)
            {
                if (pj.ProjectName == projectName)
                    return pj.StatementCount;
            }
            // Unknown or skipped names give 0, the same result as a project with no statements.
            return 0;
        }

        public static int GetAllResult
        {
            get { return totalStatementCount; }
        }

        private static int CountStatement(string assemblyPath)
        {
            string tempFolder = Path.Combine(Business.Common.HealthAuditorDllLocation(), "StatementCounter");
            if (!Directory.Exists(tempFolder))
            {
                Directory.CreateDirectory(tempFolder);
            }

            string tempFile = Path.Combine(tempFolder, Path.GetFileName(assemblyPath));
            // Overwrite is on, so a copy left from an earlier run does not make this call throw.
            File.Copy(assemblyPath, tempFile, true);

            string analyzerExe = @"ildasm.exe";
            // /text sends the disassembly to standard output rather than a file, /linenum emits
            // .line directives from debug information, and /nobar suppresses the progress window.
            string commandLineFormat = @"""{0}"" /text /linenum /nobar";
            // The ildasm path is built from the SDK Bin folder, and the work folder becomes the
            // process's working directory.
            string textResult = runIldasm(Path.Combine(Core.GetSDKPath, analyzerExe), tempFolder, string.Format(commandLineFormat, assemblyPath, Core.GetSDKPath));

            int number = getStatementCountFromIldasmOutput(textResult);

            deleteGeneratedFiles(tempFolder, assemblyPath);

            return number;
        }

        private static int getStatementCountFromIldasmOutput(string output)
        {
            Regex reg = new Regex(@"\s{6}\.line\s\d+:\d+");
            MatchCollection matchs = reg.Matches(output);

            return matchs.Count;
        }

        private static string runIldasm(string analyzerExe, string workingDirectory, string commandLine)
        {
            using (Process process = new Process())
            {
                ProcessStartInfo psInfo = new ProcessStartInfo(analyzerExe);
                psInfo.WorkingDirectory = workingDirectory;
                psInfo.Arguments = commandLine;
                psInfo.UseShellExecute = false;
                psInfo.RedirectStandardOutput = true;
                psInfo.CreateNoWindow = true;
                process.StartInfo = psInfo;

                process.Start();

                // Output is read fully before waiting, so ildasm cannot block on a full pipe.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();

                return output;
            }
        }

        private static void deleteGeneratedFiles(string tempFolder, string assemblyFileName)
        {
            string[] files = Directory.GetFiles(tempFolder, Path.GetFileNameWithoutExtension(assemblyFileName) + "*");

            foreach (string fileToDelete in files)
            {
                File.Delete(fileToDelete);
            }

            // The folder is removed only when nothing else remains in it, so leftover files from
            // other assemblies keep it in place.
            if (Directory.GetFiles(tempFolder).Length == 0)
            {
                Directory.Delete(tempFolder);
            }
        }

        /// <summary>
        /// calculate Statement Count of user chosen project to analyze (refer to project files list)
        /// </summary>
        public void GetProjectsToAnalyze(Project[] projects)
        {
            ArrayList projectList = new ArrayList();		// list to hold Project objects
            DataTable dataFile = Configuration.ReadProjectsToScanXml(Configuration.SolutionScanListXmlFilename);

            foreach (Project p in projects)
            {
                // Single quotes are doubled for the Select filter, e.g. O'Neil becomes 'O''Neil';
                // this path calls CountStatement directly and leaves the static list and total
                // unchanged.
                if (dataFile.Select("Name = '" + (p.Name ?? "").Replace("'", "''") + "'").Length > 0)
                {
                    projectList.Add(p);
                    CountStatement(p.AssemblyFile);
                }
            }
        }

    }
}
