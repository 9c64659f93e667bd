/*
 * Base of the job tests. Each test works in its own temporary folder on a copy of the shipped
 * rules database, loaded and chosen as the wizard's Select Job page does (ReloadDatabase, then the
 * configured DbPath, which the standard report reads). Afterwards the user's DbPath, last job,
 * settings dataset and report folder are put back and the user's database is loaded again, so no
 * test leaves anything behind for the next one or the next run.
 */
using System;
using System.IO;
using System.Reflection;
using NUnit.Framework;

using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Common;
using CYVETO.CodeAuditor.Data;
using Path = System.IO.Path;
using ScanPath = CYVETO.CodeAuditor.Business.Path;

namespace CYVETO.CodeAuditor.UnitTests
{
    public abstract class TempDatabaseTests
    {
        protected string Folder;
        protected string DbFile;
        private string _userDbPath;
        private string _userLastJobId;
        private string _userSettings;
        private string _userReportFolder;

        protected static CodeAuditorApplication App
        {
            get { return CodeAuditorApplication.Instance; }
        }

        protected static CodeAuditorArgsDataSet SettingsData
        {
            get { return CodeAuditorConfiguration.CodeAuditorSettingDataSet; }
        }

        [SetUp]
        public void LoadDatabaseCopy()
        {
            Folder = Path.Combine(Path.GetTempPath(), "CodeAuditorTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            DbFile = Path.Combine(Folder, "TorteRia2000.mdb");
            File.Copy(Path.Combine(BaseConfiguration.ApplicationPath, "TorteRia2000.mdb"), DbFile);

            Assert.IsTrue(App.ReloadDatabase(DbFile), "The shipped database could not be loaded.");
            _userDbPath = CodeAuditorConfiguration.Instance["DbPath"].ToString();
            _userLastJobId = CodeAuditorConfiguration.Instance["LastJobId"].ToString();
            _userSettings = SettingsData.GetXml();
            _userReportFolder = Settings.Default.ReportOutputFolder;

            CodeAuditorConfiguration.Instance.DbPath = DbFile;
            // The test host runs the tests in an AppDomain of its own, with no entry assembly to
            // name in a report's summary: the core runs as it does in the VS add-in's AppDomain.
            ReportFactory.isVSAddin = true;
        }

        [TearDown]
        public void RestoreUserSettings()
        {
            CodeAuditorConfiguration.Instance.DbPath = _userDbPath;
            CodeAuditorConfiguration.Instance["LastJobId"] = _userLastJobId;
            SettingsData.Clear();
            SettingsData.ReadXml(new StringReader(_userSettings));
            Settings.Default.ReportOutputFolder = _userReportFolder;
            ReportFactory.isVSAddin = false;
            // forget the current job of this test's database
            typeof(Job).GetField("g_job", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            App.ReloadDatabase(CodeAuditorConfiguration.Instance.DbPath);
            Directory.Delete(Folder, true);
        }

        /// <summary>Writes a file under the test folder and returns its full path.</summary>
        protected string Write(string relativePath, string text)
        {
            string file = Path.Combine(Folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
            return file;
        }

        /// <summary>Adds a path to the job as the wizard's path page does.</summary>
        protected static ScanPath AddPath(Job job, PathTypes type, string location)
        {
            ScanPath path = ScanPath.CreateNew(job);
            path.PathType = type;
            path.PathLocation = location;
            return path;
        }

        /// <summary>
        /// The first e-mail row of the settings, added as Job.SaveEmailProperties adds it when
        /// there is none.
        /// </summary>
        protected static CodeAuditorArgsDataSet.EmailDetailsRow EmailDetails()
        {
            if (SettingsData.EmailDetails.Count == 0)
                SettingsData.EmailDetails.AddEmailDetailsRow("", "", "", "", "", false, "", "", false);
            return SettingsData.EmailDetails[0];
        }

        /// <summary>
        /// Runs a new job over one C# file with an empty catch block on line 3, with the
        /// database's empty catch rule; the job is saved first, as the wizard saves each page.
        /// </summary>
        protected JobResult RunEmptyCatchJob()
        {
            Job job = Job.CreateNew();
            job.JobName = "Nightly";
            AddPath(job, PathTypes.File, Write("Store.cs", "class Store\n{\n    void Save() { try { Write(); } catch { } }\n}\n"));
            JobRule.CreateNew(job, App.GetRule(App.CodeAuditorDst.Rule.FindByRuleID(1)));
            App.TrySave();
            return job.Execute();
        }
    }
}
