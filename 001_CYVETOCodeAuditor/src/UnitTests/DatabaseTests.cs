/*
 * The rules database job: load a database and check its version, list its jobs and rules,
 * create, rename and delete jobs, save them and load them back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using NUnit.Framework;

using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Rules;
using Path = System.IO.Path;

namespace CYVETO.CodeAuditor.UnitTests
{
    [TestFixture]
    public class DatabaseTests : TempDatabaseTests
    {
        /// <summary>
        /// The shipped database is of the program's version and stays; one of an older version
        /// is archived as zz... and replaced by the shipped one.
        /// </summary>
        [Test]
        public void ChecksDatabaseVersion()
        {
            string archive = Path.Combine(Folder, "zzTorteRia2000.mdb");
            Assert.IsTrue(App.ValidateDatabaseVersion(DbFile, true));
            Assert.IsFalse(File.Exists(archive));

            // an older database: the program never writes its version row, so sqlite3 does
            Process.Start("sqlite3", "\"" + DbFile + "\" \"UPDATE _zsVersion SET Version = '1.9'\"").WaitForExit();
            Assert.IsTrue(App.ReloadDatabase(DbFile));
            Assert.IsTrue(App.ValidateDatabaseVersion(DbFile, true));

            Assert.IsTrue(File.Exists(archive));
            Assert.IsTrue(App.ReloadDatabase(DbFile));
            Assert.AreEqual("2.0.0.0", App.CodeAuditorDst._zsVersion[0].Version);
        }

        [Test]
        public void ListsCreatesRenamesDeletesAndSavesJobs()
        {
            Assert.AreEqual(new[] { "Sample Job" }, JobNames());
            Assert.AreEqual(5, JobCollection.GetJobList()[0].JobRules.Count);
            Assert.AreEqual(5, App.GetRules().Length);

            Assert.AreEqual("New Job 1", Job.CreateNew().JobName);
            Assert.AreEqual("New Job 2", Job.CreateNew().JobName);
            App.TrySave();
            Assert.IsTrue(App.ReloadDatabase(DbFile));

            List<Job> jobs = JobCollection.GetJobList();
            Assert.Throws<ArgumentException>(delegate { jobs[1].JobName = "Sample Job"; });
            jobs[1].JobName = "Nightly";
            Assert.IsTrue(jobs[2].CanDeleteJob());
            jobs[2].Delete();
            App.TrySave();
            Assert.IsTrue(App.ReloadDatabase(DbFile));

            Assert.AreEqual(new[] { "Sample Job", "Nightly" }, JobNames());
        }

        /// <summary>
        /// What the wizard removes stays in its table as a deleted row until the next save; a job,
        /// job rule, path, rule exception or rule test added after it gets an ID of its own, and a
        /// job is named beside a deleted one.
        /// </summary>
        [Test]
        public void AddsRowsAfterRemovingOthers()
        {
            Job job = JobCollection.GetJobList()[0];
            Rule rule = App.GetRule(App.CodeAuditorDst.Rule.FindByRuleID(5));
            RuleException.CreateNew(rule);
            Job.CreateNew();
            App.TrySave();

            job.JobRules.Find(delegate(JobRule jr) { return jr.RuleId == 5; }).Delete();
            JobRule.CreateNew(job, rule);
            job.Paths[0].Delete();
            AddPath(job, PathTypes.File, DbFile);
            rule.Exceptions[0].Delete();
            RuleException.CreateNew(rule).ExceptionName = "Generated";
            RuleTest[] tests = RuleTest.GetRuleTestList(rule.RuleRow);
            tests[tests.Length - 1].Delete();
            RuleTest.CreateNew(rule).TestCaseName = "Added";
            JobCollection.GetJobList()[1].Delete();
            Job.CreateNew().JobName = "Nightly";
            App.TrySave();
            Assert.IsTrue(App.ReloadDatabase(DbFile));

            Assert.AreEqual(new[] { "Sample Job", "Nightly" }, JobNames());
            job = JobCollection.GetJobList()[0];
            rule = App.GetRule(App.CodeAuditorDst.Rule.FindByRuleID(5));
            Assert.AreEqual(5, job.JobRules.Count);
            Assert.AreEqual(DbFile, job.Paths[0].PathLocation);
            Assert.AreEqual("Generated", rule.Exceptions[0].ExceptionName);
            tests = RuleTest.GetRuleTestList(rule.RuleRow);
            Assert.AreEqual(new[] { "Last line ends", "Added" }, Array.ConvertAll(tests, delegate(RuleTest t) { return t.TestCaseName; }));
        }

        /// <summary>
        /// A new rule is named after its ID; a rule renamed to such a name with more after the
        /// number does not stop the next one.
        /// </summary>
        [Test]
        public void CreatesRuleBesideRenamedNewRule()
        {
            App.CreateNewRegexRule().RuleName = "New Rule 6 (draft)";
            Assert.AreEqual("New Rule 7", App.CreateNewWildcardRule().RuleName);
        }

        private static List<string> JobNames()
        {
            return JobCollection.GetJobList().ConvertAll(delegate(Job j) { return j.JobName; });
        }
    }
}
