/*
 * Audit provider that turns the selected C# and VB.NET projects into a runner project file for
 * NUnit. CreateProjectFile scans each project file's text for an nunit.framework reference and
 * writes nunit.nunit in the solution folder, listing those projects' assemblies. If no project
 * qualifies, it shows NUnitRuleForm instead. The NUnit install folder is read from the registry's
 * open command for NUnit test projects.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

using CYVETO.HealthAuditor.Common;


namespace CYVETO.HealthAuditor.NUnitVSAddIn
{
	public class NUnitAuditProvider : IAuditProvider
	{
		private string nunitPath;
		private string exeOutput = String.Empty;
		
		public NUnitAuditProvider()
		{
		}
		
		#region IAuditProvider Members

		public ProjectType[] DefaultProjectType
		{
			get
			{
				ProjectType[] defaultType = {ProjectType.CSharpProject, ProjectType.VBNetProject};
				return defaultType;
			}
		}
		
		public string ProgramPath
		{
			get
			{
				// The folder is the option stored by ValidateOptions when set, otherwise the
				// registry lookup in GetNUnitPath.
				string dir = IsNullOrEmpty(nunitPath) ? GetNUnitPath : nunitPath;
				return Path.Combine(dir, "nunit-gui.exe");
			}
		}

		public string ProjectFileExtension
		{
			get
			{
				return "nunit";
			}
		}
		public bool ValidateOptions(StringDictionary OptionsItems)
		{
			string nunitPath = OptionsItems["NUnitPath"];

			// A null or empty path is accepted, and only a non-empty one must name an existing
			// directory. The field is set only when the check passes.
			if (!IsNullOrEmpty(nunitPath))
			{
				if (!Directory.Exists(nunitPath))
				{
					return false;
				}
			}

			this.nunitPath = OptionsItems["NUnitPath"];
			return true;
		}

		public ExecuteResult Execute(StringDictionary options, CYVETO.HealthAuditor.Common.Project[] selectedProjects, string solutionLocation)
		{
			ExecuteResult result = new ExecuteResult();

			result.ExecutedSuccessfully = true;

			return result;
		}

		public bool CreateProjectFile(StringDictionary options, Project[] projs, string solutionLocation)
		{

			// ProjectName resolves to nunit.nunit, so every run targets the same file in the
			// solution folder.
			string projectFile = Path.Combine(solutionLocation, ProjectName);
			if (File.Exists(projectFile))
			{
				FileAttributes attributes = File.GetAttributes(projectFile);
				// An existing read-only file stops the method before any project is scanned, and
				// it returns false, the same result as when no tests are found.
				if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) 
				{ 
					return false;
				}
			}
		
			ArrayList testAssembly = new ArrayList();
			foreach (Project proj in projs)
			{
				if (proj.ProjectFile != "")
				{
					if (projectHasNUnit(proj.ProjectFile))
					{
						testAssembly.Add(proj.AssemblyFile);
					}
				}
			}

			if (testAssembly.Count> 0)
			{
				XmlDocument projXml = new XmlDocument();
				projXml.XmlResolver = null;
				// The first run starts from the nunit.nunit template stored next to this add-in's
				// assembly. Later runs reload the solution's own file, so its other settings
				// survive.
				if (!File.Exists(Path.Combine(solutionLocation, ProjectName)))
				{
					string assemblyPath = Assembly.GetExecutingAssembly().Location;
					assemblyPath = Path.GetDirectoryName(assemblyPath);
					string projPath = Path.Combine(assemblyPath, ProjectName);
					projXml.Load(projPath);
				}
				else
				{
					projXml.Load(Path.Combine(solutionLocation, ProjectName));
				}

				XmlNode projNode = projXml.SelectSingleNode("NUnitProject/Config");

				// j is fixed at the starting count and item 0 is removed on each pass. With three
				// children, three passes empty the Config node, whereas removing item i would skip
				// nodes as the list shrinks.
				for (int i = 0, j = projNode.ChildNodes.Count; i < j; i ++)
				{
					projNode.RemoveChild(projNode.ChildNodes.Item(0));
				}

				foreach(string str in testAssembly)
				{
					XmlElement elem = projXml.CreateElement("assembly");
					elem.SetAttribute("path", str);
					projNode.AppendChild(elem);
				}
				
				projXml.Save(projectFile);
				
				return true;				
			}
			else
			{
				// The warning appears at most once per call, and only if some project has a
				// project file.
				foreach(Project proj in projs)
				{
					if(proj.ProjectFile != "")
					{
						NUnitRuleForm wizForm = new NUnitRuleForm();
						try
						{
							wizForm.ShowDialog();
						}
						finally
						{
							wizForm.Dispose();
						}
						break;
					}
				}
				return false;
			}
		}

		public string ProjectName
		{
			get
			{
				return "nunit" + "." + ProjectFileExtension;
			}
		}

		public string AuditProviderName
		{
			get
			{
				return "NUnit";
			}
		}

		public AuditProviderOptionsPageBase[] GetUIControls()
		{
			AuditProviderOptionsPageBase[] uiControls = {new OptionsUI()};
			return uiControls;
		}


		public VSButton[] GetToolbarButtons()
		{
			VSButton[] buttons = {new VSButton()};
			buttons[0].Text = "NUnit Tutorial";
			// The button text is also the key that OnToolbarButtonClicked matches, so the two
			// strings must change together.
			buttons[0].ImageID = 983;
			return buttons;
		}

		public void OnToolbarButtonClicked(string buttonText)
		{
			switch(buttonText)
			{
				case "NUnit Tutorial":
					global::CYVETO.CodeAuditor.WindowsUI.Common.Open("http://rules.example/docs/HealthAuditor/NUnitTutorial.aspx");
					break;
				default:
					break;
			}
		}

		public AuditTarget AuditTarget
		{
			get
			{
				return AuditTarget.Test;
			}
		}

		public bool HasOwnProcessScreen
		{
			get
			{
				return false;
			}
		}

		public bool HasOutputToVSOutputWindow
		{
			get
			{
				return false;
			}
		}
		#endregion

		private bool projectHasNUnit(string projectFile)
		{
			TextReader projxml = File.OpenText(projectFile);
			string projXmlCode = projxml.ReadToEnd();
			projxml.Close();

			// With options s, i and x, the match ignores case and pattern whitespace. It needs a
			// Reference element whose Name and AssemblyName are both nunit.framework, with exactly
			// one whitespace character on each side of each equals sign (VS 2003 projects), or a
			// Reference whose Include starts with nunit.framework (MSBuild projects).
			Regex regex = new Regex(@"(?six-mn:<Reference\s*Name\s=\s\""nunit\.framework\""\s*AssemblyName\s=\s\""nunit\.framework\""|<Reference\s+Include\s*=\s*\""nunit\.framework\b)");
			Match match = regex.Match(projXmlCode);
			
			if(match.Success)
			{
				return true;
			}
			return false;
		}

		private bool runNUnit(string arguments)
		{
			return false;
		}
		private bool IsNullOrEmpty(string value)
		{
			return (value == null || value.Length == 0);
		}
	
		public bool IsNUnitInstalled()
		{
			return !IsNullOrEmpty(GetNUnitPath);
		}

		public string GetNUnitPath
		{
			get
			{
				string nunitDir = String.Empty;

				nunitDir = readRegistry(Registry.ClassesRoot, @"NUnitTestProject\Shell\Open\Command", "");
				
				if (!IsNullOrEmpty(nunitDir))
				{
					// For a command of "C:\Tools\nunit-gui.exe" "%1", the group captures
					// C:\Tools\nunit-gui.exe. If that file exists, the property returns C:\Tools;
					// otherwise it falls through to an empty result, which IsNUnitInstalled reads
					// as not installed.
					Regex regex = new Regex("\"(?<nunit>.*)\" \"%1\"");
					Match match = regex.Match(nunitDir);
					
					if(match.Success)
					{
						nunitDir = match.Groups["nunit"].Value;
						if (File.Exists(nunitDir))
							return Path.GetDirectoryName(nunitDir);
					}
				}

				return String.Empty;
			}
		}

		private string readRegistry(RegistryKey baseRegistry, string subKey, string keyName)
		{
			try
			{
				RegistryKey baseReg = baseRegistry;

				RegistryKey rk = baseReg.OpenSubKey(subKey);
				// A missing key gives an empty string rather than an error.
				if(rk == null)
				{
					return string.Empty;
				}

				try
				{
					return (string)rk.GetValue(keyName.ToUpper());
				}
				finally
				{
					rk.Close();
				}
			}
			catch(ObjectDisposedException dispose)
			{
				// Access errors are shown to the user and then become an empty result, the same as
				// a missing key.
				MessageBox.Show(dispose.ToString(),"NUnit - CYVETO Health Auditor",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(System.Security.SecurityException sec)
			{
				MessageBox.Show(sec.ToString(),"NUnit - CYVETO Health Auditor", MessageBoxButtons.OK,MessageBoxIcon.Error);    
			}
			return String.Empty;
		}
	}
}
