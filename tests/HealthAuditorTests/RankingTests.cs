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
			Configuration.SolutionScanListXmlFilename = Path.Combine(Temp, "SolutionScanList.config");
			ProjectsToScanDataSet scanList = new ProjectsToScanDataSet();
			scanList.Projects.Rows.Add(new object[] { "Code Auditor", "Data", "", "Windows", "", typeof(CYVETO.HealthAuditor.Data.ScansDataSet).Assembly.Location, "", "" });
			scanList.Projects.Rows.Add(new object[] { "Code Auditor", "Common", "", "Windows", "", typeof(CYVETO.HealthAuditor.Common.IAuditProvider).Assembly.Location, "", "" });
			Configuration.WriteProjectsToScanXml(Configuration.SolutionScanListXmlFilename, scanList.Projects);

			StatementCounter.CheckSelectedProjects();

			Assert.That(StatementCounter.GetProjectResult("Data"), Is.GreaterThan(0));
			Assert.That(StatementCounter.GetProjectResult("Common"), Is.GreaterThan(0));
			Assert.AreEqual(StatementCounter.GetProjectResult("Data") + StatementCounter.GetProjectResult("Common"), StatementCounter.GetAllResult);
		}

		/// <summary>
		/// Makes the ranking step's calls in an application domain whose configuration points the
		/// services' root address at the stand-in server.
		/// </summary>
		public class RankingStep : MarshalByRefObject
		{
			public int[] PostAndRank()
			{
				DataRetrievalFactory factory = DataRetrievalFactory.GetDataRetrievalFactory();
				int bigScan = factory.CreateScansService().NewScanEntry("Big", 2000, DateTime.Now);
				int scanID = factory.CreateScansService().NewScanEntry("Sol", 1200, DateTime.Now);
				int scanRank = factory.CreateScansService().GetStatementCountRankByScanID(scanID);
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
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string site = Path.Combine(Temp, "site");
			copyFolder(Path.Combine(RepoBin, "RankingServer"), site);
			Process server = Process.Start(new ProcessStartInfo("mono", "\"" + site + "/bin/RankingServer.exe\" --root \"" + site + "\" --address 127.0.0.1 --port " + port + " --nonstop") { UseShellExecute = false });
			try
			{
				waitForPort(port);
				string config = Path.Combine(Temp, "ranking.config");
				File.WriteAllText(config, "<configuration><appSettings><add key=\"WebServiceRootUrl\" value=\"http://127.0.0.1:" + port + "/\" /></appSettings></configuration>");
				AppDomainSetup setup = new AppDomainSetup();
				setup.ApplicationBase = TestContext.CurrentContext.TestDirectory;
				setup.ConfigurationFile = config;
				AppDomain domain = AppDomain.CreateDomain("ranking", null, setup);
				try
				{
					RankingStep step = (RankingStep)domain.CreateInstanceAndUnwrap(typeof(RankingStep).Assembly.FullName, typeof(RankingStep).FullName);
					Assert.That(step.PostAndRank(), Is.EqualTo(new[] { 1, 2, 1 }));
				}
				finally
				{
					AppDomain.Unload(domain);
				}
			}
			finally
			{
				server.Kill();
				server.WaitForExit();
			}
		}

		static void copyFolder(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			foreach (string dir in Directory.GetDirectories(from))
				copyFolder(dir, Path.Combine(to, Path.GetFileName(dir)));
		}

		static void waitForPort(int port)
		{
			for (int i = 0; i < 100; i++)
			{
				try
				{
					using (TcpClient client = new TcpClient("127.0.0.1", port))
						return;
				}
				catch (SocketException)
				{
					System.Threading.Thread.Sleep(200);
				}
			}
			Assert.Fail("The ranking server did not start.");
		}
	}
}
