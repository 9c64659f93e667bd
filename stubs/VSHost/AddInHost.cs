// Stand-in IDE (Visual Studio 2003/2005 for its add-ins): finds an add-in where the IDE looks for
// it, loads its Connect class and drives it through IDTExtensibility2. The 2005 IDE reads the .AddIn
// files of %APPDATA%\Microsoft\MSEnvShared\Addins (Assembly, FullClassName, LoadBehavior); the 2003
// IDE reads the ProgIDs under HKCU Software\Microsoft\VisualStudio\7.1\AddIns and finds each one's
// class through its COM registration (HKCR ProgID\CLSID, CLSID\{...}\InprocServer32 CodeBase and
// Class). An add-in can also be named outright (assembly and class).
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using EnvDTE;
using Extensibility;
using Microsoft.Win32;

namespace VSHost
{
	/// <summary>AddIn: the IDE's record of a loaded add-in.</summary>
	public class AddInModel : AutomationObject
	{
		public string Name { get; set; }
		public string Description { get; set; }
		public string ProgID { get; set; }
		public bool Connected { get; set; }
		public object Object { get; set; }

		/// <summary>Where the add-in's class is: its assembly's path and the class's full name.</summary>
		public string Assembly = "";
		public string FullClassName = "";

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(AddIn) }; }
		}
	}

	/// <summary>
	/// Loads one add-in into the IDE and connects and disconnects it.
	/// </summary>
	public class AddInHost
	{
		public readonly Ide Ide;
		public readonly AddInModel AddIn;
		IDTExtensibility2 connect;

		public AddInHost(Ide ide, AddInModel addIn)
		{
			Ide = ide;
			AddIn = addIn;
		}

		public bool IsConnected
		{
			get { return connect != null; }
		}

		/// <summary>The add-in the IDE loads at startup: the first registered one, or null.</summary>
		public static AddInModel FindRegistered(bool vs2003)
		{
			return vs2003 ? findVS2003() : findVS2005();
		}

		/// <summary>An add-in named outright: "assembly.dll" or "assembly.dll:Namespace.Connect".</summary>
		public static AddInModel FromAssembly(string spec)
		{
			AddInModel addIn = new AddInModel();
			int colon = spec.LastIndexOf(':');
			addIn.Assembly = Path.GetFullPath(colon > 0 ? spec.Substring(0, colon) : spec);
			addIn.FullClassName = colon > 0 ? spec.Substring(colon + 1) : "";
			addIn.Name = Path.GetFileNameWithoutExtension(addIn.Assembly);
			return addIn;
		}

		/// <summary>The folder of the 2005 IDE's .AddIn files, as the registration tool names it.</summary>
		public static string VS2005AddInFolder
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Microsoft\MSEnvShared\Addins"); }
		}

		static AddInModel findVS2005()
		{
			if (!Directory.Exists(VS2005AddInFolder))
				return null;
			foreach (string file in Directory.GetFiles(VS2005AddInFolder, "*.AddIn"))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(file);
				if (text(doc, "HostApplication", "Version") != "8.0")
					continue;
				string loadBehavior = text(doc, "Addin", "LoadBehavior");
				if (loadBehavior == null || (int.Parse(loadBehavior) & 1) == 0)
					continue;
				AddInModel addIn = new AddInModel();
				addIn.Name = text(doc, "Addin", "FriendlyName");
				addIn.Description = text(doc, "Addin", "Description");
				addIn.Assembly = text(doc, "Addin", "Assembly").Replace('\\', '/');
				addIn.FullClassName = text(doc, "Addin", "FullClassName");
				addIn.ProgID = addIn.FullClassName;
				return addIn;
			}
			return null;
		}

		/// <summary>The text of Extensibility/parent/child in an .AddIn file, or null.</summary>
		static string text(XmlDocument doc, string parent, string child)
		{
			XmlNode node = doc.SelectSingleNode("/*[local-name()='Extensibility']/*[local-name()='" + parent + "']/*[local-name()='" + child + "']");
			return node == null ? null : node.InnerText.Trim();
		}

		static AddInModel findVS2003()
		{
			using (RegistryKey addIns = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\VisualStudio\7.1\AddIns"))
			{
				if (addIns == null)
					return null;
				foreach (string progId in addIns.GetSubKeyNames())
				{
					using (RegistryKey key = addIns.OpenSubKey(progId))
					{
						if ((Convert.ToInt32(key.GetValue("LoadBehavior", 0)) & 1) == 0)
							continue;
						AddInModel addIn = new AddInModel();
						addIn.ProgID = progId;
						addIn.Name = (string)key.GetValue("FriendlyName", progId);
						addIn.Description = (string)key.GetValue("Description", "");
						string clsid = (string)Registry.GetValue(@"HKEY_CLASSES_ROOT\" + progId + @"\CLSID", "", null);
						if (clsid != null)
						{
							string server = @"HKEY_CLASSES_ROOT\CLSID\" + clsid + @"\InprocServer32";
							string codeBase = (string)Registry.GetValue(server, "CodeBase", null);
							if (codeBase != null)
								addIn.Assembly = new Uri(codeBase).LocalPath;
							addIn.FullClassName = (string)Registry.GetValue(server, "Class", "");
						}
						return addIn;
					}
				}
			}
			return null;
		}

		/// <summary>Loads the add-in's Connect class and calls OnConnection (and OnStartupComplete at startup).</summary>
		public void Connect(ext_ConnectMode mode)
		{
			if (connect != null)
				return;
			if (string.IsNullOrEmpty(AddIn.Assembly))
				throw new InvalidOperationException("The add-in " + AddIn.ProgID + " has no registered assembly (COM registration of its class).");
			Assembly assembly = System.Reflection.Assembly.LoadFrom(AddIn.Assembly);
			Type type = string.IsNullOrEmpty(AddIn.FullClassName) ? findConnect(assembly) : assembly.GetType(AddIn.FullClassName, true);
			connect = (IDTExtensibility2)Activator.CreateInstance(type);
			AddIn.Object = connect;
			Array custom = new object[0];
			connect.OnConnection(Ide.Proxy, mode, AddIn.Proxy, ref custom);
			AddIn.Connected = true;
			if (mode == ext_ConnectMode.ext_cm_Startup)
			{
				connect.OnAddInsUpdate(ref custom);
				connect.OnStartupComplete(ref custom);
			}
			Ide.OnChanged();
		}

		static Type findConnect(Assembly assembly)
		{
			foreach (Type type in assembly.GetTypes())
				if (typeof(IDTExtensibility2).IsAssignableFrom(type) && !type.IsAbstract)
					return type;
			throw new ArgumentException(assembly.Location + " holds no add-in (IDTExtensibility2).");
		}

		/// <summary>Unloads the add-in, as the Add-in Manager does (ext_dm_UserClosed) or the IDE when it closes.</summary>
		public void Disconnect(ext_DisconnectMode mode)
		{
			if (connect == null)
				return;
			Array custom = new object[0];
			if (mode == ext_DisconnectMode.ext_dm_HostShutdown)
				connect.OnBeginShutdown(ref custom);
			connect.OnDisconnection(mode, ref custom);
			connect = null;
			AddIn.Object = null;
			AddIn.Connected = false;
			Ide.OnChanged();
		}

		/// <summary>Clicks the first button of a caption on any bar; false if there is none.</summary>
		public bool Click(string caption)
		{
			foreach (CommandBarModel bar in Ide.Bars.Items)
			{
				foreach (CommandBarButtonModel button in bar.Controls.Items)
				{
					if (button.Caption == caption)
					{
						button.Execute();
						return true;
					}
				}
			}
			return false;
		}
	}
}
