/*
 * Stand-in for RegAsm.exe, the .NET Framework's assembly registration tool, which Mono does not
 * have. "RegAsm.exe ASSEMBLY [/codebase] [/u] [/silent]" registers each public, COM-visible class
 * of the assembly that has a public parameterless constructor under HKEY_CLASSES_ROOT as RegAsm
 * does: CLSID\{guid} with its InprocServer32 (mscoree.dll, the class, the assembly, the runtime
 * version and, with /codebase, the file's address), a subkey of those per assembly version, the
 * ProgId and the .NET category; and the ProgId key pointing back at the CLSID. /u removes those
 * keys. /silent prints nothing. Exit code 0 on success, 100 on an error.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace RegAsm
{
	public static class Program
	{
		const string DotNetCategory = "{62C8FE65-4EBB-45E7-B440-6E39B2CDBF29}";

		public static int Main(string[] args)
		{
			string path = null;
			bool codeBase = false, unregister = false, silent = false;
			foreach (string arg in args)
			{
				switch (arg.ToLowerInvariant())
				{
					case "/codebase": codeBase = true; break;
					case "/u": case "/unregister": unregister = true; break;
					case "/silent": case "/s": silent = true; break;
					default: path = arg; break;
				}
			}
			try
			{
				if (path == null)
					throw new ArgumentException("No assembly was named.");
				Assembly assembly = Assembly.LoadFrom(path);
				foreach (Type type in assembly.GetExportedTypes())
				{
					ComVisibleAttribute visible = (ComVisibleAttribute)(Attribute.GetCustomAttribute(type, typeof(ComVisibleAttribute))
						?? Attribute.GetCustomAttribute(assembly, typeof(ComVisibleAttribute)));
					if (!type.IsClass || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null || (visible != null && !visible.Value))
						continue;
					string guid = type.GUID.ToString("B").ToUpperInvariant();
					string clsid = "CLSID\\" + guid;
					ProgIdAttribute progIdAttribute = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
					string progId = progIdAttribute != null ? progIdAttribute.Value : type.FullName;
					if (unregister)
					{
						Registry.ClassesRoot.DeleteSubKeyTree(clsid, false);
						Registry.ClassesRoot.DeleteSubKeyTree(progId, false);
					}
					else
					{
						RegistryKey key = Registry.ClassesRoot.CreateSubKey(progId);
						key.SetValue("", type.FullName);
						key.CreateSubKey("CLSID").SetValue("", guid);
						key = Registry.ClassesRoot.CreateSubKey(clsid);
						key.SetValue("", type.FullName);
						key.CreateSubKey("ProgId").SetValue("", progId);
						key.CreateSubKey("Implemented Categories\\" + DotNetCategory);
						RegistryKey server = key.CreateSubKey("InprocServer32");
						server.SetValue("", "mscoree.dll");
						server.SetValue("ThreadingModel", "Both");
						foreach (RegistryKey values in new RegistryKey[] { server, server.CreateSubKey(assembly.GetName().Version.ToString()) })
						{
							values.SetValue("Class", type.FullName);
							values.SetValue("Assembly", assembly.FullName);
							values.SetValue("RuntimeVersion", assembly.ImageRuntimeVersion);
							if (codeBase)
								values.SetValue("CodeBase", new Uri(assembly.Location).AbsoluteUri);
						}
					}
					if (!silent)
						Console.WriteLine("{0} {1} ({2})", unregister ? "Unregistered" : "Registered", type.FullName, progId);
				}
				return 0;
			}
			catch (Exception ex)
			{
				if (!silent)
					Console.Error.WriteLine("RegAsm : error : " + ex.Message);
				return 100;
			}
		}
	}
}
