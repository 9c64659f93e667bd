// Statement counting through the ildasm stand-in, and the ranking step's calls to the ranking
// services' stand-in server, made as the audit makes them.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;
using NUnit.Framework;
using CYVETO.HealthAuditor.Business;
using CYVETO.HealthAuditor.DataRetrieval;
using CYVETO.HealthAuditor.ProjectAnalyzer;

namespace CYVETO.HealthAuditor.Tests
{
	[TestFixture]
	public class RankingTests : HealthAuditorTest
	{
		[Test]
		public void StatementCounterCountsTheLinesOfTheScanListsAssemblies()
		{
			// The value is read by its upper-cased name; Mono's registry, unlike Windows', tells the cases apart.
			SeedRegistry(Registry.LocalMachine, @"SOFTWARE\Microsoft\.NETFramework", "SDKINSTALLROOTV1.1", Path.Combine(RepoBin, "SDK"));
			// The counter takes its projects from the scan list file named in Configuration, so
			// that file is written before the count runs.
			Configuration.SolutionScanListXmlFilename = Path.Combine(Temp, "SolutionScanList.config");
			ProjectsToScanDataSet scanList = new ProjectsToScanDataSet();
			// The second value is the name GetProjectResult is later asked for; the sixth is the
			// assembly file, here a built assembly so its code can be listed.
			scanList.Projects.Rows.Add(new object[] { "Code Auditor", "Data", "", "Windows", "", typeof(CYVETO.HealthAuditor.Data.ScansDataSet).Assembly.Location, "", "" });
			scanList.Projects.Rows.Add(new object[] { "Code Auditor", "Common", "", "Windows", "", typeof(CYVETO.HealthAuditor.Common.IAuditProvider).Assembly.Location, "", "" });
			Configuration.WriteProjectsToScanXml(Configuration.SolutionScanListXmlFilename, scanList.Projects);

			// Fills the static results read back below, so it must run first.
			StatementCounter.CheckSelectedProjects();

			Assert.That(StatementCounter.GetProjectResult("Data"), Is.GreaterThan(0));
			Assert.That(StatementCounter.GetProjectResult("Common"), Is.GreaterThan(0));
			// The total is checked to equal exactly the sum of the two per-project counts.
			Assert.AreEqual(StatementCounter.GetProjectResult("Data") + StatementCounter.GetProjectResult("Common"), StatementCounter.GetAllResult);
		}

		/// <summary>
		/// Makes the ranking step's calls in an application domain whose configuration points the
		/// services' root address at the stand-in server.
		/// </summary>
		public class RankingStep : MarshalByRefObject
		{
			/// <summary>
			/// Posts two scans and two scores, then reads Sol's ranks. Sol's 1200 against Big's
			/// 2000 gives a scan rank of 2; Sol's score of 1050 against Big's 500 gives a tool rank
			/// of 1.
			/// </summary>
			public int[] PostAndRank()
			{
				// The factory is created inside the new domain, so the services it makes use that
				// domain's WebServiceRootUrl.
				DataRetrievalFactory factory = DataRetrievalFactory.GetDataRetrievalFactory();
				int bigScan = factory.CreateScansService().NewScanEntry("Big", 2000, DateTime.Now);
				int scanID = factory.CreateScansService().NewScanEntry("Sol", 1200, DateTime.Now);
				int scanRank = factory.CreateScansService().GetStatementCountRankByScanID(scanID);
				// The tool ID is looked up on the server by name; the expected array puts it at 1.
				int toolID = factory.CreateAuditToolsService().GetAuditToolIDbyToolName("CYVETO Code Auditor");
				factory.CreateAuditScanService().NewAuditScore(toolID, bigScan, 500);
				factory.CreateAuditScanService().NewAuditScore(toolID, scanID, 1050);
				int toolRank = factory.CreateAuditToolsService().GetRankbyScanIDAuditToolID(scanID, toolID);
				return new int[] { toolID, scanRank, toolRank };
			}
		}

		[Test]
		public void RankingStepPostsAScanAndScoreAndReadsTheRanksBack()
		{
			int port;
			// Returns once the server accepts a TCP connection on the chosen port.
			Process server = StartRankingServer(out port);
			try
			{
				string config = Path.Combine(Temp, "ranking.config");
				// The root address ends in a slash and carries the port the server was started on.
				File.WriteAllText(config, "<configuration><appSettings><add key=\"WebServiceRootUrl\" value=\"http://127.0.0.1:" + port + "/\" /></appSettings></configuration>");
				AppDomainSetup setup = new AppDomainSetup();
				// The test folder as base lets the new domain load this test assembly and its
				// references.
				setup.ApplicationBase = TestContext.CurrentContext.TestDirectory;
				setup.ConfigurationFile = config;
				// A domain's configuration file is fixed when the domain is created, so a new
				// domain is needed for the server's address; this domain keeps its own settings.
				AppDomain domain = AppDomain.CreateDomain("ranking", null, setup);
				try
				{
					// RankingStep derives from MarshalByRefObject, so PostAndRank runs inside the
					// new domain and only the int array crosses back.
					RankingStep step = (RankingStep)domain.CreateInstanceAndUnwrap(typeof(RankingStep).Assembly.FullName, typeof(RankingStep).FullName);
					Assert.That(step.PostAndRank(), Is.EqualTo(new[] { 1, 2, 1 }));
				}
				finally
				{
					// Unloaded in finally so a failed assertion does not leave the domain loaded.
					AppDomain.Unload(domain);
				}
			}
			finally
			{
				// Waiting for exit ensures the process is gone before tear-down deletes Temp,
				// which holds the copied site.
				server.Kill();
				server.WaitForExit();
			}
		}

	}
}
