// Helpers for the Health Auditor tests: a scratch folder, the ranking server stand-in, registry
// values set for one test and put back afterwards, and a timer that closes the dialogs a job
// shows and records them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace CYVETO.HealthAuditor.Tests
{
	public abstract class HealthAuditorTest
	{
		readonly List<Action> undo = new List<Action>();
		protected string Temp;

		/// <summary>The suite's bin/ folder, where the stand-in programs are built.</summary>
		protected static string RepoBin
		{
			get { return Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../bin")); }
		}

		[SetUp]
		public void CreateTemp()
		{
			Temp = Path.Combine(Path.GetTempPath(), "ha-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Temp);
		}

		[TearDown]
		public void Restore()
		{
			for (int i = undo.Count - 1; i >= 0; i--)
				undo[i]();
			undo.Clear();
			Directory.Delete(Temp, true);
		}

		/// <summary>
		/// Starts the ranking server stand-in on a free port of 127.0.0.1, serving a copy of
		/// bin/RankingServer in the test's folder, and waits until it answers.
		/// </summary>
		protected Process StartRankingServer(out int port)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string site = Path.Combine(Temp, "site");
			CopyFolder(Path.Combine(RepoBin, "RankingServer"), site);
			Process server = Process.Start(new ProcessStartInfo("mono", "\"" + site + "/bin/RankingServer.exe\" --root \"" + site + "\" --address 127.0.0.1 --port " + port + " --nonstop") { UseShellExecute = false });
			for (int i = 0; i < 100; i++)
			{
				try
				{
					using (TcpClient client = new TcpClient("127.0.0.1", port))
						return server;
				}
				catch (SocketException)
				{
					System.Threading.Thread.Sleep(200);
				}
			}
			server.Kill();
			Assert.Fail("The ranking server did not start.");
			return null;
		}

		protected static void CopyFolder(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
			foreach (string dir in Directory.GetDirectories(from))
				CopyFolder(dir, Path.Combine(to, Path.GetFileName(dir)));
		}

		/// <summary>Sets a value (null removes it) until the test ends.</summary>
		protected void SeedRegistry(RegistryKey root, string path, string name, string value)
		{
			object old = GetValue(root, path, name);
			bool keyExisted;
			using (RegistryKey existing = root.OpenSubKey(path))
				keyExisted = existing != null;
			undo.Add(delegate
			{
				if (!keyExisted)
					root.DeleteSubKeyTree(path, false);
				else
					SetValue(root, path, name, old);
			});
			SetValue(root, path, name, value);
		}

		protected static void SetValue(RegistryKey root, string path, string name, object value)
		{
			using (RegistryKey key = root.CreateSubKey(path))
			{
				if (value == null)
					key.DeleteValue(name, false);
				else
					key.SetValue(name, value);
			}
		}

		protected static object GetValue(RegistryKey root, string path, string name)
		{
			using (RegistryKey key = root.OpenSubKey(path))
				return key == null ? null : key.GetValue(name);
		}

		/// <summary>
		/// Runs the action while a timer closes every dialog it opens; returns each dialog's
		/// message (message boxes) or type name (other forms).
		/// </summary>
		protected static List<string> CloseDialogs(Action action)
		{
			List<string> shown = new List<string>();
			using (Timer timer = new Timer())
			{
				timer.Interval = 300;
				timer.Tick += delegate
				{
					foreach (Form form in new List<Form>(EnumerateForms()))
					{
						FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						shown.Add(text != null ? (string)text.GetValue(form) : form.GetType().Name);
						form.Close();
					}
				};
				timer.Start();
				action();
			}
			return shown;
		}

		static IEnumerable<Form> EnumerateForms()
		{
			foreach (Form form in Application.OpenForms)
				if (form.Visible)
					yield return form;
		}
	}
}
