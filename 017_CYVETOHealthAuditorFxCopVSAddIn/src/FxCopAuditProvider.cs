/*
 * Runs the command-line static analyzer over the selected C# and VB projects and sums up its XML
 * report for the host. Execute builds one argument line from the option dictionary (rule choice,
 * rule folder, report folder) and the projects' assembly files. runFxCop then starts the console
 * executable, which GetFxCopPath locates through the registry, and the report's Message elements
 * are counted as failed rules. CreateProjectFile separately rewrites the analyzer's project file,
 * reusing it when isValidProjectFile accepts it and otherwise starting from the bundled rules file
 * beside this assembly. exeOutput is shared state: runFxCop fills it and Execute reads it
 * afterwards.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32;
using CYVETO.HealthAuditor.Common;

namespace CYVETO.HealthAuditor.FxCopVSAddIn
{
	public class FxCopAuditProvider : IAuditProvider
	{
		/// <summary>
		/// Holds the standard output of the last run; runFxCop overwrites it, so Execute may read
		/// it only after that call.
		/// </summary>
		private string exeOutput = string.Empty;
		public FxCopAuditProvider()
		{
		}

		#region IAuditProvider Members

		/// <summary>
		/// Only C# and VB are listed, matching the types isSupportedProjectType accepts when
		/// CreateProjectFile writes targets.
		/// </summary>
		public ProjectType[] DefaultProjectType
		{
			get
			{
				return new ProjectType[] { ProjectType.CSharp, ProjectType.VisualBasic};

			}
		}

		public string ProgramPath
		{
			get
			{
				// When no install folder is found GetFxCopPath is empty, and the result is the
				// bare file name with no folder.
				return Path.Combine(GetFxCopPath,"fxcop.exe");
			}
		}

		public string ProjectFileExtension
		{
			get
			{
				return "FxCop";
			}
		}

		/// <summary>
		/// Counts failed rules as raw occurrences of "&lt;Message " in the whole report text,
		/// without parsing XML; a report with three Message elements gives 3. The trailing space
		/// keeps "&lt;Messages" from matching.
		/// </summary>
		private int getFailedRulesCount(string ReportPath)
		{
			using (TextReader reader = File.OpenText(ReportPath))
			{
				Regex messageRegex = new Regex("<Message ");

				MatchCollection MessageCollection = messageRegex.Matches(reader.ReadToEnd());
				return MessageCollection.Count;
			}
		}

		/// <summary>
		/// Validate the user's options at the form/dialog level.
		/// You will need to return true if all values are good.
		/// </summary>
		/// <returns>true if all options are good (no errors), false if any are bad.</returns>
		public bool ValidateOptions(StringDictionary OptionsItems)
		{
			// A missing key reads as null from the StringDictionary, which the checks below treat
			// like an empty value.
			string RulesOptions = OptionsItems["RulesOptions"];
			string RulesFolder = OptionsItems["RulesFolder"];
			string ReportPath = OptionsItems["ReportPath"];

			//Set default values for rules options if no value found
			if (string.IsNullOrEmpty(RulesOptions))
			{
				RulesOptions = ((int)Rules.CYVETORecommendedRules).ToString();
			}

			// Only 1 to 3, the range of the Rules enum, is accepted; for example "2" passes and
			// "4" returns false.
			if(int.Parse(RulesOptions) < (int)Rules.CYVETORecommendedRules || 
				 int.Parse(RulesOptions) > (int)Rules.CustomRules)
			{
				return false;
			}
			// Empty folders are allowed because Execute then falls back to the solution folder for
			// the report and adds no rule switch.
			if(!string.IsNullOrEmpty(ReportPath) && !Directory.Exists(ReportPath))
			{
				return false;
			}
			if (!string.IsNullOrEmpty(RulesFolder) && !Directory.Exists(RulesFolder))
			{
				return false;
			}
			//all values are validated. 
			return true;
		}

	
		/// <summary>
		/// Builds the command line, runs the analyzer, and fills the result with the report path,
		/// the optional output text and, on success, the failed-rule count.
		/// </summary>
		public ExecuteResult Execute(StringDictionary options, Project[] selectedProjects, string solutionLocation)
		{
			//get the rules file before executing the rule
			string path = Assembly.GetExecutingAssembly().Location;
			path = Path.GetDirectoryName(path);
			// Bundled project file for the recommended rule set, expected beside the add-in
			// assembly; it is passed only when option 1 is chosen.
			path = Path.Combine(path, "CYVETORecommendedRules.FxCop");

			StringBuilder argLine = new StringBuilder();
			// solutionLocation is treated as a file path here, so its directory becomes the
			// default report folder.
			string solutionFilePath = Path.GetDirectoryName(solutionLocation);
			StringBuilder fileNameList = new StringBuilder();

			//reading values from dictionary object
			int RulesOptions = string.IsNullOrEmpty(options["RulesOptions"]) ? (int)Rules.CYVETORecommendedRules : int.Parse(options["RulesOptions"]);
			string RulesFolder = options["RulesFolder"];
			string ReportPath = options["ReportPath"];

			
			// Each assembly becomes a quoted /file: switch, separated by spaces; for a.dll and
			// b.dll the list is "/file:a.dll" "/file:b.dll". The quotes keep paths that contain
			// spaces as one argument.
			foreach (Project p in selectedProjects)
			{
				if(fileNameList.Length != 0)
				{
					fileNameList.Append(" ");
				}
				fileNameList.Append("\"/file:" + p.AssemblyFile + "\"");
			}
			argLine.Append("/console " + fileNameList.ToString());

			//report path setting
			if (string.IsNullOrEmpty(ReportPath))
			{
				// The file name is fixed and only its folder varies, for example X:\Sol\FxCop
				// Report.xml when no report folder is set.
				ReportPath = Path.Combine(solutionFilePath, "FxCop Report.xml");
			}
			else
			{
				ReportPath = Path.Combine(ReportPath, "FxCop Report.xml");
			}
			argLine.Append(" \"/out:" + ReportPath + "\"");
			
			//setting rule options
			switch (RulesOptions)
			{
				case (int)Rules.CYVETORecommendedRules:
					argLine.Append(" \"/project:" + path + "\"");
					break;
				case (int)Rules.CustomRules:
					if (!string.IsNullOrEmpty(RulesFolder))
					{
						argLine.Append(" \"/rule:" + RulesFolder + "\"");
					}
					break;
			}

			ExecuteResult results = new ExecuteResult();
			// runFxCop also refills exeOutput, which the next lines read.
			results.ExecutedSuccessfully = runFxCop(argLine.ToString());
			results.GeneratedReportPath = ReportPath;
			if (HasOutputToVSOutputWindow)
			{
				results.VSOutputText = exeOutput;
			}

			// The report is read only after a successful run; a missing executable makes runFxCop
			// return false without starting anything.
			if (results.ExecutedSuccessfully == true)
			{
				results.Result.FailedRules = getFailedRulesCount(ReportPath);
				results.Result.RulesCount = 100;
				results.Result.RunRules = 100;
			}

			return results;
		}

		/// <summary>
		/// Accepts a file only if it exists, parses as XML, and has a FxCopProject root with
		/// ProjectOptions, Targets and Rules children. CreateProjectFile relies on this, so its
		/// later Targets lookup finds a node.
		/// </summary>
		private bool isValidProjectFile(string path)
		{
			XmlDocument xmlDocument = new XmlDocument();
			// A null resolver stops Load from fetching external DTDs or entities that the file
			// refers to.
			xmlDocument.XmlResolver = null;

			if (File.Exists(path))
			{
				try
				{
					// Only XmlException is caught; other load failures, such as an access error,
					// propagate to the caller.
					xmlDocument.Load(path);
				}
				catch (XmlException)
				{
					return false;
				}
			}
			else
			{
				return false;
			}

			if (xmlDocument.SelectSingleNode("FxCopProject") == null)
			{
				return false;
			}

			if (xmlDocument.SelectSingleNode("FxCopProject/ProjectOptions") == null)
			{
				return false;
			}

			if (xmlDocument.SelectSingleNode("FxCopProject/Targets") == null)
			{
				return false;
			}

			if (xmlDocument.SelectSingleNode("FxCopProject/Rules") == null)
			{
				return false;
			}
			return true;

		}

		/// <summary>
		/// Rewrites the Targets list of the project file in solutionLocation and saves it,
		/// returning false without writing when the existing file is read-only. A valid existing
		/// file keeps its options and rules; otherwise the bundled file supplies them and is saved
		/// under ProjectName.
		/// </summary>
		public bool CreateProjectFile(StringDictionary options, Project[] projs, string solutionLocation)
		{
			
			string projectFilePath = Path.Combine(solutionLocation, this.ProjectName);
			if (File.Exists(projectFilePath) && (File.GetAttributes(projectFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
			{
				//if the file exist and is readonly bail out
				return false;
			}

			
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;

			//check if the current file is an actual FxCop Valid FxCop file
			if (isValidProjectFile(projectFilePath))
			{
				xmlDocument.Load(projectFilePath);
			}
			else
			{
				string path = Assembly.GetExecutingAssembly().Location;
				path = Path.GetDirectoryName(path);
				path = Path.Combine(path, "CYVETORecommendedRules.FxCop");
				xmlDocument.Load(path);
			}

			XmlNode targetsNode = xmlDocument.SelectSingleNode("FxCopProject/Targets");
			// RemoveAll drops every child Target and any attributes on Targets, so the list holds
			// only the projects passed in this call.
			targetsNode.RemoveAll();

			//set the current list of targets to empty. We will fill this from the projects we select.
			foreach (Project proj in projs)
			{
				// Projects of other types, and projects with an empty assembly path, are skipped;
				// two C# projects plus one of another type give two Target elements.
				if (isSupportedProjectType(proj.ProjectType))
				{
					// add the build output file to the Targets Node.
					if (proj.AssemblyFile != "")
					{
						XmlElement targetNode = xmlDocument.CreateElement("Target");
						targetNode.SetAttribute("Name", proj.AssemblyFile);
						targetNode.SetAttribute("Analyze", "True");
						targetNode.SetAttribute("AnalyzeAllChildren", "True");
						targetsNode.AppendChild(targetNode);
					}
				}
			}

			// The document is saved only to projectFilePath, so the bundled file it may have been
			// loaded from is never overwritten.
			xmlDocument.Save(projectFilePath);
			return true;
		}

		/// <summary>
		/// Gets the default project name, don't include any path
		/// </summary>
		public string ProjectName
		{
			get
			{
				return "fxcop.FxCop";
			}
		}

		/// <summary>
		/// AuditProviderName is the name used to identify this audit provider
		/// </summary>
		public string AuditProviderName
		{
			get
			{
				return "FxCop";
			}
		}

		/// <summary>
		/// This method is called by the host to get the UI 
		/// </summary>
		public AuditProviderOptionsPageBase[] GetUIControls()
		{
			return new AuditProviderOptionsPageBase[] { new OptionsUI() };
		}

		/// <summary>
		/// Define the list of Toolbar buttons you want to add to the Health Auditor panel.
		/// </summary>
		public VSButton[] GetToolbarButtons()
		{
			VSButton[] buttons = new VSButton[1];
			buttons[0].Text = "FxCop Tutorial";
			buttons[0].ImageID = 983;
			return buttons;
		}

		/// <summary>
		/// Handle the event when a toolbar button is clicked
		/// </summary>
		public void OnToolbarButtonClicked(string buttonText)
		{
			if (buttonText == "FxCop Tutorial")
			{
				global::CYVETO.CodeAuditor.WindowsUI.Common.Open("http://tutorials.example/HealthAuditor/FxCopTutorial.aspx");
			}
		}

		/// <summary>
		/// Returns a value indicating where this Audit Provider can be executed to.
		/// </summary>
		public AuditTarget AuditTarget
		{
			get
			{
				// FxCop will work on all projects including web projects
				return AuditTarget.AllProject;
			}
		}

		/// <summary>
		/// returns a value indicating whether this Audit Provider has its own process screen. 
		/// </summary>
		public bool HasOwnProcessScreen
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// returns a value indicating whether this Audit Provider has output to the VS output window
		/// </summary>
		public bool HasOutputToVSOutputWindow
		{
			get
			{
				return false;
			}
		}

		#endregion

		/// <summary>
		/// Starts the console executable from the install folder with the given arguments, with no
		/// window, and keeps its standard output in exeOutput.
		/// </summary>
		private bool runFxCop(string arguments)
		{
			Process oProcess = new Process();
			string fxCopCmdPath = Path.Combine(GetFxCopPath, "FxCopCmd.exe");

			// Without the executable no process is started and the run counts as failed.
			if (!File.Exists(fxCopCmdPath))
			{
				return false;
			}

			ProcessStartInfo processStartInInfo = new ProcessStartInfo(fxCopCmdPath);
			processStartInInfo.WorkingDirectory = GetFxCopPath;
			processStartInInfo.Arguments = arguments;
			// UseShellExecute must be false, or redirecting standard output is not allowed.
			processStartInInfo.UseShellExecute = false;
			processStartInInfo.RedirectStandardOutput = true;
			processStartInInfo.CreateNoWindow = true;

			oProcess.StartInfo = processStartInInfo;
			oProcess.Start();

			// Output is read to the end before WaitForExit, because waiting first could block once
			// the pipe buffer fills and the child stalls on writing.
			exeOutput = oProcess.StandardOutput.ReadToEnd();
			oProcess.WaitForExit();

			int exitCode = oProcess.ExitCode;
			oProcess.Dispose();

			// Only exit code 0 counts as success; any other code means the analyzer failed and may
			// have written no report for Execute to read.
			return (exitCode == 0) ? true : false;
		}

		public bool IsFxCopInstalled()
		{
			return !string.IsNullOrEmpty(GetFxCopPath);
		}

		/// <summary>
		/// Takes the install folder from the open command registered for the project file type: the
		/// quoted executable path before "%1" is extracted and its directory returned. The value is
		/// empty when the key is missing, the command has another shape, or that executable does
		/// not exist. The registry is read again on every access.
		/// </summary>
		public string GetFxCopPath
		{
			get
			{
				string FxCopPath = string.Empty;
				FxCopPath = readRegistry(Registry.ClassesRoot, @"FxCopProject\Shell\Open\Command", "");
				if (!string.IsNullOrEmpty(FxCopPath))
				{
					//"C:\Program Files\FxCop\FxCop.exe" "%1"
					Regex patternRegEx = new Regex("\\\"(?<FxCop>.*)\\\" \\\"%1\\\"");
					Match m = patternRegEx.Match(FxCopPath);
					if (m.Success)
					{
						FxCopPath = m.Groups["FxCop"].Value;
						if (File.Exists(FxCopPath))
						{
							return Path.GetDirectoryName(FxCopPath);
						}
					}
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// An empty keyName reads the key's default value. Disposal and security errors are shown
		/// in a message box, and the method then returns empty.
		/// </summary>
		private string readRegistry(RegistryKey baseRegistry, string subKey, string keyName)
		{
			try
			{
				RegistryKey fxCopRegistry;
				fxCopRegistry = baseRegistry;
				RegistryKey subKeyObject = fxCopRegistry.OpenSubKey(subKey);
				if (subKeyObject == null)
				{
					//Registry key is empty
					return string.Empty;
				}
				string value = (string)subKeyObject.GetValue(keyName.ToUpper());
				subKeyObject.Close();
				return value;
			}
			catch (ObjectDisposedException objectDisposedException)
			{
				MessageBox.Show(objectDisposedException.ToString(), "FxCop - CYVETO Health Auditor", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (System.Security.SecurityException securityException)
			{
				MessageBox.Show(securityException.ToString(), "FxCop - CYVETO Health Auditor", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return string.Empty;
		}

		private bool isSupportedProjectType(ProjectType pt)
		{
			if ((pt == ProjectType.CSharp || pt == ProjectType.VisualBasic))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// These numbers are the strings stored under RulesOptions; they must stay equal to the
		/// matching enum in OptionsUI.
		/// </summary>
		enum Rules
		{
			CYVETORecommendedRules = 1,
			DefaultRules = 2,
			CustomRules = 3
		};
	}

}
