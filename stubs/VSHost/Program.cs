// Stand-in IDE (Visual Studio 2003/2005 for its add-ins): the program. It opens a solution (or a
// project as a solution not yet saved), loads the registered add-in at startup, shows its window and
// unloads the add-in when it closes. Options:
//   --vs2003                 play the 2003 IDE (Office command bars, add-ins registered for 7.1)
//   --addin DLL[:CLASS]      load this add-in instead of the registered one
//   --open FILE              open a file in an editor; --unsaved FILE opens it with unsaved changes
//   --click CAPTION          click a toolbar button once the add-in is loaded (repeatable)
//   --exit                   close the IDE after the clicks
//   --run DLL:TYPE.METHOD    then run a macro, public static void METHOD(Ide, AddInHost), and close
//   --profile DIR            where the IDE keeps its command bars (default ~/.config/VSHost)
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Extensibility;

namespace VSHost
{
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			bool vs2003 = false, exit = false;
			string addIn = null, solution = null, macro = null;
			string profile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VSHost");
			List<string> clicks = new List<string>();
			List<KeyValuePair<string, bool>> documents = new List<KeyValuePair<string, bool>>();
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--vs2003": vs2003 = true; break;
					case "--exit": exit = true; break;
					case "--addin": addIn = args[++i]; break;
					case "--profile": profile = args[++i]; break;
					case "--click": clicks.Add(args[++i]); break;
					case "--run": macro = args[++i]; break;
					case "--open": documents.Add(new KeyValuePair<string, bool>(args[++i], false)); break;
					case "--unsaved": documents.Add(new KeyValuePair<string, bool>(args[++i], true)); break;
					case "--help":
					case "/?":
						Console.WriteLine("VSHost [--vs2003] [--addin DLL[:CLASS]] [--open FILE] [--unsaved FILE] [--click CAPTION]... [--exit] [--run DLL:TYPE.METHOD] [--profile DIR] [SOLUTION.sln|PROJECT]");
						return 0;
					default: solution = args[i]; break;
				}
			}

			Application.EnableVisualStyles();
			Machine.Prepare(AppDomain.CurrentDomain.BaseDirectory);
			Ide ide = new Ide(vs2003, profile);
			ide.CommandLineArguments = string.Join(" ", args);
			if (solution != null)
				ide.Solution.Open(solution);
			foreach (KeyValuePair<string, bool> document in documents)
				ide.Documents.Open(document.Key, document.Value);

			AddInModel model = addIn != null ? AddInHost.FromAssembly(addIn) : AddInHost.FindRegistered(vs2003);
			AddInHost host = model == null ? null : new AddInHost(ide, model);
			if (host == null)
				Console.Error.WriteLine("VSHost: no add-in is registered for " + (vs2003 ? "7.1" : "8.0") + ".");

			int exitCode = 0;
			HostForm form = new HostForm(ide, host);
			form.Load += delegate
			{
				try
				{
					if (host != null)
						host.Connect(ext_ConnectMode.ext_cm_Startup);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("VSHost: the add-in did not load: " + e);
					exitCode = 1;
				}
			};
			form.Shown += delegate
			{
				form.BeginInvoke((MethodInvoker)delegate
				{
					foreach (string caption in clicks)
					{
						Console.WriteLine("VSHost: click " + caption);
						try
						{
							if (host == null || !host.Click(caption))
							{
								Console.Error.WriteLine("VSHost: no button " + caption + ".");
								exitCode = 1;
							}
						}
						catch (Exception e)
						{
							Console.Error.WriteLine("VSHost: " + caption + " failed: " + e);
							exitCode = 1;
						}
					}
					if (macro != null)
					{
						try
						{
							runMacro(macro, ide, host);
						}
						catch (Exception e)
						{
							Console.Error.WriteLine("VSHost: the macro failed: " + (e is TargetInvocationException ? e.InnerException : e));
							exitCode = 1;
						}
					}
					// A dialog of the add-in that ends by hiding itself leaves the window disabled
					// on Mono, and a disabled window does not close.
					form.Enabled = true;
					if (exit || macro != null)
						form.Close();
				});
			};
			form.FormClosing += delegate
			{
				try
				{
					if (host != null)
						host.Disconnect(ext_DisconnectMode.ext_dm_HostShutdown);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("VSHost: the add-in did not unload: " + e);
				}
				ide.Bars.Save();
			};
			Application.Run(form);
			return exitCode;
		}

		/// <summary>Runs a macro: a public static method of an assembly that takes the IDE and its add-in.</summary>
		static void runMacro(string spec, Ide ide, AddInHost host)
		{
			int colon = spec.LastIndexOf(':');
			string method = spec.Substring(colon + 1);
			int dot = method.LastIndexOf('.');
			Type type = Assembly.LoadFrom(spec.Substring(0, colon)).GetType(method.Substring(0, dot), true);
			type.GetMethod(method.Substring(dot + 1)).Invoke(null, new object[] { ide, host });
		}
	}
}
