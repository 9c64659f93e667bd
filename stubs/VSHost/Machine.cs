// Stand-in IDE (Visual Studio 2003/2005 for its add-ins): the desktop the IDE runs on. The Health
// Auditor opens its reports in the browser registered for HTTP (HKCR HTTP\shell\open\command); where
// the machine has none, the browser stand-in beside the IDE (stubs/Browser) is registered. Web pages
// that add-ins open go to the browser the IDE's "Browser" setting names (VSHost.exe.config).
using System;
using System.IO;
using Microsoft.Win32;

namespace VSHost
{
	public static class Machine
	{
		/// <summary>Sets up the desktop for the IDE; binFolder holds Browser.exe.</summary>
		public static void Prepare(string binFolder)
		{
			using (RegistryKey command = Registry.ClassesRoot.CreateSubKey(@"HTTP\shell\open\command"))
			{
				if (string.IsNullOrEmpty(command.GetValue("") as string))
					command.SetValue("", "\"" + Path.Combine(binFolder, "Browser.exe") + "\" \"%1\"");
			}
		}
	}
}
