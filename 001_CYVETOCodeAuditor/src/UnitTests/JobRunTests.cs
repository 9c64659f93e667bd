/*
 * The run job: a job is run through a JobWorker, as the wizard's run page does, over a URL path
 * (its root URL served on 127.0.0.1), a VS solution, a single file and a folder, with the
 * database's regex, wildcard, XML-validate, C# and VB snippet rules, a rule exception, comments as
 * ignore sets and a replacing rule. While unregistered only the free edition's 70% of the targets
 * is scanned: the last folder's files lie beyond it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NUnit.Framework;

using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Rules;
using Path = System.IO.Path;

namespace CYVETO.CodeAuditor.UnitTests
{
    /// <summary>
    /// Each test gets a fresh temporary folder and copy of the shipped database from
    /// TempDatabaseTests, so every file written here is deleted after the test.
    /// </summary>
    [TestFixture]
    public class JobRunTests : TempDatabaseTests
    {
        [Test]
        public void RunsRulesOverEachPathType()
        {
            Write("web/Page.cs", "public class Page\n{\n    void Load() { try { Bind(); } catch { } }\n}\n");
            Write("sln/App.sln", "Microsoft Visual Studio Solution File, Format Version 9.00\n" +
                "Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"App\", \"App\\App.csproj\", \"{6D1B2C8E-3A41-4F7B-9E0C-2B7A54E1F0A1}\"\nEndProject\n");
            Write("sln/App/App.csproj", "<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\n  <ItemGroup>\n    <Compile Include=\"Program.cs\" />\n  </ItemGroup>\n</Project>\n");
            Write("sln/App/Program.cs", "class Program\n{\n    static void Main()\n    {\n        string text = \"" + new string('x', 120) + "\";\n    }\n}\n");
            Write("single/Form.vb", "Public Class Form\n    Sub Greet()\n        MessageBox.Show(\"Hello\")\n    End Sub\nEnd Class");
            Write("folder/a.cs", "class A\n{\n    // MessageBox.Show(\"saved\");\n    void Save() { try { Write(); } catch { } }\n}\n");
            // The DOCTYPE declares note as #PCDATA only, yet note holds a b element; the
            // expectation lists rule 3 for this file with no line numbers.
            Write("folder/b.xml", "<?xml version=\"1.0\"?>\n<!DOCTYPE note [<!ELEMENT note (#PCDATA)>]>\n<note><b>Saved</b></note>\n");
            // This file has an empty catch, but the FileName exception added to rule 1 below
            // matches "Generated", so it is absent from the expected failures.
            Write("folder/Generated.cs", "class G { void F() { try { } catch { } } }\n");
            // The path is kept so the replacement and its backup copy can be checked after the
            // run.
            string notes = Write("folder/notes.txt", "Fix teh typo.");
            // These four files are among the 16 targets but lie beyond the 12 the unregistered
            // edition scans, so none of them appear in the expected failures.
            for (int i = 1; i <= 4; i++)
                Write("folder/late/Late" + i + ".cs", "class L { void F() { try { } catch { } } }\n");

            Job.SetCurrentJob(Job.CreateNew());
            Job job = Job.GetCurrentJob();
            foreach (Rule rule in App.GetRules())
                JobRule.CreateNew(job, rule);
            // The exception belongs to rule 1 (empty catch) and matches on the file name, which
            // keeps Generated.cs out of the results.
            RuleException exception = RuleException.CreateNew(App.GetRule(App.CodeAuditorDst.Rule.FindByRuleID(1)));
            exception.SearchType = RegexSearchType.FileName;
            exception.SearchString = "Generated";
            exception.ShouldExist = true;
            // This new regex rule looks only at *.txt files and rewrites "teh" as "the"; it is
            // attached after the database rules, and its ID is read back in the expectations.
            RegexRule fix = App.CreateNewRegexRule();
            fix.FileFilter = "*.txt";
            fix.SearchString = "teh";
            fix.ReplaceString = "the";
            fix.ShouldReplace = true;
            JobRule.CreateNew(job, fix);

            string rootUrl;
            HttpListener server = ServeFolder(Path.Combine(Folder, "web"), out rootUrl);
            // A URL path's location is the local folder, and RootUrl is the address ServeFolder
            // serves it on.
            AddPath(job, PathTypes.Url, Path.Combine(Folder, "web")).RootUrl = rootUrl;
            // The chosen project of a VSFile path is a VSProject row tied to the path's ID; the
            // row names App.
            CodeAuditorDataSet.VSProjectRow project = App.CodeAuditorDst.VSProject.NewVSProjectRow();
            project.PathID = AddPath(job, PathTypes.VSFile, Path.Combine(Folder, "sln/App.sln")).PathId;
            project.ProjectName = "App";
            App.CodeAuditorDst.VSProject.AddVSProjectRow(project);
            AddPath(job, PathTypes.File, Path.Combine(Folder, "single/Form.vb"));
            // Subfolders are searched, so the late folder and its four files count among the
            // targets.
            AddPath(job, PathTypes.Folder, Path.Combine(Folder, "folder")).ShouldSearchSubfolders = true;

            // With backups on, notes.txt.TorteRia_backup keeps the text as it was before the
            // replacement, as the last assertion checks.
            job.IsBackUpEnabled = true;
            job.RuleReplacing += delegate(object sender, RegexReplaceEventArgs e) { };
            JobWorker worker = new JobWorker();
            worker.Job = job;
            List<string> progress = new List<string>();
            // Each progress message is collected here; the count below is one message more than
            // the 12 scanned targets.
            worker.ProgressChanged += delegate(object sender, CYVETO.Framework.WindowsUI.ProgressChangedEventArgs e) { progress.Add(e.Message); };
            try
            {
                // The result is read right after Start returns, so the assertions below depend on
                // the run being finished by then.
                worker.Start();
            }
            finally
            {
                // Stopping the listener makes GetContext throw on the serving thread, which ends
                // its loop even when the run fails.
                server.Stop();
            }

            // 12 of the 16 targets (2 URL, 3 solution, 1 file, 2 folders and 8 files in them)
            Assert.AreEqual(1 + 12, progress.Count);
            // Each result is flattened to "file rule [lines]", with ignored lines tagged "(ign)",
            // so a single order-free comparison checks files, rules and lines at once.
            List<string> failures = new List<string>();
            foreach (RuleResult result in worker.Result.RuleResults)
            {
                List<string> lines = new List<string>();
                foreach (LineObject line in result.LineNumbers)
                    lines.Add(line.LineNumber + (line.IsIgnored ? "(ign)" : ""));
                failures.Add(string.Format("{0} {1} [{2}]", Path.GetFileName(result.Filename), result.RuleId, string.Join(",", lines)));
            }
            CollectionAssert.AreEquivalent(new[] { "Page.cs 1 [3]", "Program.cs 4 [5]", "Form.vb 2 [3]", "Form.vb 5 [5]",
                "a.cs 1 [4]", "a.cs 2 [3(ign)]", "b.xml 3 []", "notes.txt " + fix.RuleId + " [1]" }, failures);
            Assert.AreEqual("Fix the typo.", File.ReadAllText(notes));
            Assert.AreEqual("Fix teh typo.", File.ReadAllText(notes + ".TorteRia_backup"));
        }

        /// <summary>Serves the files of a folder on a free port of 127.0.0.1.</summary>
        private static HttpListener ServeFolder(string folder, out string rootUrl)
        {
            // Port 0 makes the OS choose a free port. The probe is stopped again so that
            // HttpListener can bind the same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            rootUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(rootUrl + "/");
            listener.Start();
            // A background thread does not keep the test process alive once the tests end.
            Thread thread = new Thread(delegate()
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        // The request path is mapped onto the folder; a missing file throws, and
                        // that also ends the loop.
                        byte[] body = File.ReadAllBytes(Path.Combine(folder, context.Request.Url.AbsolutePath.TrimStart('/')));
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // the listener was stopped
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }
    }
}
