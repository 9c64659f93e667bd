/*
 * Stand-in host of the ranking services' site, used in place of xsp4: Debian's xsp4 4.2 cannot
 * start on Mono 6.8 (its TLS types are gone from Mono.Security). It takes xsp4's arguments
 * (--root, --address, --port), creates the ASP.NET application for the root folder and passes
 * each request an HttpListener receives to the ASP.NET runtime, which serves the .asmx files.
 * It runs until it is killed or reads a line from standard input (--nonstop keeps it running).
 */
using System;
using System.IO;
using System.Threading;
using System.Web.Hosting;

namespace RankingServer
{
	public class Program
	{
		public static int Main(string[] args)
		{
			string root = Directory.GetCurrentDirectory();
			string address = "127.0.0.1";
			int port = 8080;
			bool nonstop = false;

			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--root":
						root = args[++i];
						break;
					case "--address":
						address = args[++i];
						break;
					case "--port":
						port = int.Parse(args[++i]);
						break;
					case "--nonstop":
						nonstop = true;
						break;
					default:
						Console.Error.WriteLine("Usage: RankingServer.exe [--root DIR] [--address ADDR] [--port N] [--nonstop]");
						return 1;
				}
			}

			root = Path.GetFullPath(root);
			ListenerHost host = (ListenerHost)ApplicationHost.CreateApplicationHost(typeof(ListenerHost), "/", root);
			host.Start(address, port);
			Console.WriteLine("Listening on http://{0}:{1}/ (root {2})", address, port, root);

			if (nonstop || Console.In.ReadLine() == null)
			{
				Thread.Sleep(Timeout.Infinite);
			}
			host.Stop();
			return 0;
		}
	}
}
