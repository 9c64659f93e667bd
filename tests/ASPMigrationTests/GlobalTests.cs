/*
 * Starts the ASP.NET host under Mono on a free loopback port, serving the application folder, and
 * traces every method of the Global class. It retries one request until the host answers, then
 * stops the host with a line on its standard input. The host's output is gathered line by line
 * into a StringBuilder shared with the reading thread, so each append takes a lock on it.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NUnit.Framework;

namespace ASPMigration
{
    [TestFixture]
    public class GlobalTests
    {
        /// <summary>
        /// Serves the application as the README starts it, makes a request and stops the host; Mono's
        /// trace of the Global class shows which of its handlers ASP.NET ran.
        /// </summary>
        [Test]
        public void RequestIsAnsweredAndGlobalHandlersRun()
        {
            string root = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", ".."));
            // Port 0 makes the system choose a free port; the listener is stopped so the host can
            // bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            ProcessStartInfo start = new ProcessStartInfo("mono",
                "bin/AspNetHost.exe --address 127.0.0.1 --port " + port + " --root 022_ASPMigration");
            start.WorkingDirectory = root;
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            start.EnvironmentVariables["MONO_PATH"] = Path.Combine(root, "bin");
            // Mono's trace writes an "ENTER:" line to standard output for each method of that
            // class it enters.
            start.EnvironmentVariables["MONO_ENV_OPTIONS"] = "--trace=T:ASPMigration.Global";
            StringBuilder output = new StringBuilder();
            using (Process host = Process.Start(start))
            {
                host.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                host.BeginOutputReadLine();

                // The application has no page: ASP.NET answers the root with its 404 page.
                HttpStatusCode status = 0;
                // Retries every 500 ms, about 30 seconds in all, while the host starts; any HTTP
                // status ends the loop.
                for (int tries = 0; tries < 60 && status == 0; tries++)
                {
                    try
                    {
                        ((HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/")).GetResponse().Close();
                    }
                    catch (WebException ex) when (ex.Response != null)
                    {
                        // A 404 makes GetResponse throw, so the status comes from the exception's
                        // response.
                        status = ((HttpWebResponse)ex.Response).StatusCode;
                    }
                    catch (WebException)
                    {
                        Thread.Sleep(500);
                    }
                }
                // The empty line stops the host, which lets Application_End run before the trace
                // is read.
                host.StandardInput.WriteLine();
                Assert.That(host.WaitForExit(30000), "host did not stop");
                // This parameterless wait also drains the redirected output, so the trace is
                // complete.
                host.WaitForExit();

                Assert.That(status, Is.EqualTo(HttpStatusCode.NotFound));
                string trace = output.ToString();
                foreach (string handler in new[] { "Application_Start", "Application_BeginRequest",
                    "Application_AuthenticateRequest", "Application_Error", "Application_End" })
                {
                    // The trailing space stops a name from matching a longer name that begins with
                    // it.
                    StringAssert.Contains("ENTER: ASPMigration.Global:" + handler + " ", trace);
                }
            }
        }
    }
}
