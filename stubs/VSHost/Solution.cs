// Stand-in IDE (Visual Studio 2003/2005 for its add-ins): the open solution, read from a real .sln
// and its project files on disk (MSBuild projects and VS 2003 projects), with the properties the
// IDE reports for a project: output file name, active configuration's output path, web settings.
// Paths are reported in this machine's form (forward slashes). A project file opened on its own
// gives an open solution with no .sln file, as the IDE does until the solution is saved.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using EnvDTE;

namespace VSHost
{
	/// <summary>Solution: the open solution and its top-level projects.</summary>
	public class SolutionModel : AutomationObject
	{
		/// <summary>Kind of a solution folder (.sln type {2150E333-...}).</summary>
		public const string SolutionFolderKind = "{66A26720-8FB5-11D2-AA7E-00C04F688DDE}";
		const string SlnSolutionFolder = "{2150E333-8FDC-42A3-9474-1A3956D46DE8}";

		readonly Ide ide;
		readonly ProjectsModel projects;
		string fileName = "";
		bool isOpen;

		public SolutionModel(Ide ide)
		{
			this.ide = ide;
			projects = new ProjectsModel(this);
		}

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(Solution) }; }
		}

		internal Ide Ide
		{
			get { return ide; }
		}

		public bool IsOpen
		{
			get { return isOpen; }
		}

		/// <summary>The .sln path, empty while the solution has no file.</summary>
		public string FileName
		{
			get { return fileName; }
		}

		public ProjectsModel Projects
		{
			get { return projects; }
		}

		/// <summary>A project by 1-based index, name or unique name; "&lt;SolnItems&gt;" is the Solution Items folder.</summary>
		public object Item(object index)
		{
			return projects.Item(index);
		}

		/// <summary>Opens a .sln, or a single project file as a solution not yet saved.</summary>
		public void Open(string FileName)
		{
			string path = Path.GetFullPath(FileName.Replace('\\', '/'));
			Close(false);
			if (path.EndsWith(".sln", StringComparison.OrdinalIgnoreCase))
			{
				readSln(path);
				fileName = path;
			}
			else
			{
				projects.Items.Add(new ProjectModel(Path.GetFileNameWithoutExtension(path), path, kindOf(path), Path.GetFileName(path)));
				fileName = "";
			}
			isOpen = true;
			ide.OnChanged();
		}

		public void Close(bool SaveFirst)
		{
			if (SaveFirst)
				ide.Documents.SaveAll();
			projects.Items.Clear();
			fileName = "";
			isOpen = false;
			ide.OnChanged();
		}

		/// <summary>Reads the projects and solution folders of a .sln, and a 2003 solution's SolutionItems section.</summary>
		void readSln(string path)
		{
			string folder = Path.GetDirectoryName(path);
			Regex projectLine = new Regex("^Project\\(\"(?<type>[^\"]*)\"\\)\\s*=\\s*\"(?<name>[^\"]*)\"\\s*,\\s*\"(?<path>[^\"]*)\"");
			Regex itemLine = new Regex("^\\s*(?<item>[^=]+?)\\s*=\\s*(?<value>.+?)\\s*$");
			ProjectModel current = null;
			ProjectModel globalItems = null;
			bool inItems = false;

			foreach (string line in File.ReadAllLines(path))
			{
				Match m = projectLine.Match(line);
				if (m.Success)
				{
					string type = m.Groups["type"].Value.ToUpperInvariant();
					string name = m.Groups["name"].Value;
					string location = m.Groups["path"].Value.Replace('\\', '/');
					if (type == ProjectModel.WebSiteKind.ToUpperInvariant())
						type = ProjectModel.WebSiteKind;
					if (type == SlnSolutionFolder)
						current = new ProjectModel(name, "", SolutionFolderKind, name);
					else if (location.Contains("://"))
						current = new ProjectModel(name, location, type, location);
					else
						current = new ProjectModel(name, Path.GetFullPath(Path.Combine(folder, location)), type, location);
					projects.Items.Add(current);
				}
				else if (line.Trim().StartsWith("ProjectSection(SolutionItems)") && current != null)
				{
					inItems = true;
				}
				else if (line.Trim().StartsWith("GlobalSection(SolutionItems)"))
				{
					globalItems = new ProjectModel("Solution Items", "", SolutionFolderKind, "<SolnItems>");
					projects.Items.Add(globalItems);
					current = globalItems;
					inItems = true;
				}
				else if (line.Trim() == "EndProjectSection" || line.Trim() == "EndGlobalSection")
				{
					inItems = false;
				}
				else if (line.Trim() == "EndProject")
				{
					current = null;
				}
				else if (inItems && current != null)
				{
					Match item = itemLine.Match(line);
					if (item.Success)
						current.ProjectItems.Items.Add(new ProjectItemModel(Path.Combine(folder, item.Groups["item"].Value.Replace('\\', '/'))));
				}
			}
		}

		/// <summary>The project kind of a project file, from its extension.</summary>
		static string kindOf(string path)
		{
			switch (Path.GetExtension(path).ToLowerInvariant())
			{
				case ".vbproj":
					return "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";
				case ".vcproj":
					return "{8BC9CEB8-8B4A-11D0-8D11-00A0C91BC942}";
				default:
					return "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";
			}
		}
	}

	/// <summary>Projects: the solution's top-level projects, 1-based.</summary>
	public class ProjectsModel : AutomationObject
	{
		readonly SolutionModel solution;
		public readonly List<ProjectModel> Items = new List<ProjectModel>();

		public ProjectsModel(SolutionModel solution)
		{
			this.solution = solution;
		}

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(Projects) }; }
		}

		public int Count
		{
			get { return Items.Count; }
		}

		public object Item(object index)
		{
			if (index is int)
				return Items[(int)index - 1];
			string key = (string)index;
			foreach (ProjectModel project in Items)
			{
				if (project.Name == key || project.UniqueName == key)
					return project;
				if (key == "<SolnItems>" && project.Kind == SolutionModel.SolutionFolderKind)
					return project;
			}
			throw new ArgumentException("The solution has no project " + index + ".");
		}

		public IEnumerator GetEnumerator()
		{
			return new List<ProjectModel>(Items).GetEnumerator();
		}
	}

	/// <summary>Project: a project of the solution, or a solution folder.</summary>
	public class ProjectModel : AutomationObject
	{
		const string WebApplicationType = "{349C5851-65DF-11DA-9384-00065B846F21}";
		/// <summary>Kind of a web site, as the IDE reports it.</summary>
		public const string WebSiteKind = "{E24C65DC-7377-472b-9ABA-BC803B73C61A}";

		readonly string name;
		readonly string fileName;
		readonly string kind;
		readonly string uniqueName;
		readonly ProjectItemsModel items = new ProjectItemsModel();
		PropertiesModel properties;
		ConfigurationManagerModel configurationManager;

		public ProjectModel(string name, string fileName, string kind, string uniqueName)
		{
			this.name = name;
			this.fileName = fileName;
			this.kind = kind;
			this.uniqueName = uniqueName;
		}

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(Project) }; }
		}

		public string Name
		{
			get { return name; }
		}

		/// <summary>The project file's full path; empty for a solution folder.</summary>
		public string FileName
		{
			get { return fileName; }
		}

		/// <summary>The project's path relative to the solution folder.</summary>
		public string UniqueName
		{
			get { return uniqueName; }
		}

		public string Kind
		{
			get { return kind; }
		}

		public ProjectItemsModel ProjectItems
		{
			get { return items; }
		}

		public PropertiesModel Properties
		{
			get
			{
				if (properties == null)
					read();
				return properties;
			}
		}

		public ConfigurationManagerModel ConfigurationManager
		{
			get
			{
				if (configurationManager == null)
					read();
				return configurationManager;
			}
		}

		/// <summary>Reads the properties the IDE reports from the project file (MSBuild or VS 2003 format).</summary>
		void read()
		{
			properties = new PropertiesModel();
			PropertiesModel configuration = new PropertiesModel();
			configurationManager = new ConfigurationManagerModel(new ConfigurationModel(configuration));

			if (kind == WebSiteKind)
			{
				properties.Set("BrowseURL", fileName.Contains("://") ? fileName : "http://localhost/" + name + "/");
				properties.Set("StartPage", "");
				properties.Set("FullPath", fileName);
				return;
			}
			if (fileName == "" || !File.Exists(fileName))
				return;

			XmlDocument project = new XmlDocument();
			project.Load(fileName);
			string assemblyName = value(project, "AssemblyName") ?? Path.GetFileNameWithoutExtension(fileName);
			string outputType = value(project, "OutputType") ?? "Library";
			properties.Set("FileName", Path.GetFileName(fileName));
			properties.Set("FullPath", Path.GetDirectoryName(fileName) + "/");
			properties.Set("AssemblyName", assemblyName);
			properties.Set("OutputType", outputType);
			properties.Set("RootNamespace", value(project, "RootNamespace") ?? assemblyName);
			properties.Set("OutputFileName", assemblyName + (outputType.ToLowerInvariant().EndsWith("exe") ? ".exe" : ".dll"));
			configuration.Set("OutputPath", (outputPath(project) ?? "bin/Debug/").Replace('\\', '/'));

			string types = value(project, "ProjectTypeGuids") ?? "";
			if (types.ToUpperInvariant().Contains(WebApplicationType))
			{
				properties.Set("WebApplication.BrowseURL", value(project, "IISUrl") ?? "http://localhost/" + name + "/");
				properties.Set("WebApplication.StartPageUrl", value(project, "StartPageUrl") ?? "");
			}
			if (attribute(project, "ProjectType") == "Web")
			{
				properties.Set("URL", "http://localhost/" + name + "/");
				configuration.Set("StartPage", "");
			}
		}

		/// <summary>A project property: an MSBuild property element, or a VS 2003 Settings attribute.</summary>
		static string value(XmlDocument project, string name)
		{
			XmlNode node = project.SelectSingleNode("//*[local-name()='" + name + "']");
			if (node != null)
				return node.InnerText.Trim();
			return attribute(project, name);
		}

		static string attribute(XmlDocument project, string name)
		{
			XmlNode node = project.SelectSingleNode("//@" + name);
			return node == null ? null : node.Value;
		}

		/// <summary>The Debug configuration's output path (the active configuration).</summary>
		static string outputPath(XmlDocument project)
		{
			foreach (XmlNode group in project.SelectNodes("//*[local-name()='PropertyGroup'][contains(@Condition, 'Debug')]/*[local-name()='OutputPath']"))
				return group.InnerText.Trim();
			XmlNode config = project.SelectSingleNode("//*[local-name()='Config'][@Name='Debug']/@OutputPath");
			if (config != null)
				return config.Value;
			return value(project, "OutputPath");
		}
	}

	/// <summary>Properties: named values of a project or configuration.</summary>
	public class PropertiesModel : AutomationObject
	{
		readonly List<PropertyModel> items = new List<PropertyModel>();

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(Properties) }; }
		}

		internal void Set(string name, object value)
		{
			items.Add(new PropertyModel(name, value));
		}

		public int Count
		{
			get { return items.Count; }
		}

		public object Item(object index)
		{
			if (index is int)
				return items[(int)index - 1];
			foreach (PropertyModel property in items)
				if (property.Name == (string)index)
					return property;
			throw new ArgumentException("No property " + index + ".");
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	/// <summary>Property: a name and its value.</summary>
	public class PropertyModel : AutomationObject
	{
		readonly string name;
		object value;

		public PropertyModel(string name, object value)
		{
			this.name = name;
			this.value = value;
		}

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(Property) }; }
		}

		public string Name
		{
			get { return name; }
		}

		public object Value
		{
			get { return value; }
			set { this.value = value; }
		}
	}

	/// <summary>ConfigurationManager: only the active configuration (Debug).</summary>
	public class ConfigurationManagerModel : AutomationObject
	{
		readonly ConfigurationModel active;

		public ConfigurationManagerModel(ConfigurationModel active)
		{
			this.active = active;
		}

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(ConfigurationManager) }; }
		}

		public ConfigurationModel ActiveConfiguration
		{
			get { return active; }
		}
	}

	/// <summary>Configuration: the active configuration and its properties.</summary>
	public class ConfigurationModel : AutomationObject
	{
		readonly PropertiesModel properties;

		public ConfigurationModel(PropertiesModel properties)
		{
			this.properties = properties;
		}

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(Configuration) }; }
		}

		public string ConfigurationName
		{
			get { return "Debug"; }
		}

		public PropertiesModel Properties
		{
			get { return properties; }
		}
	}

	/// <summary>ProjectItems: the files of a solution folder.</summary>
	public class ProjectItemsModel : AutomationObject
	{
		public readonly List<ProjectItemModel> Items = new List<ProjectItemModel>();

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(ProjectItems) }; }
		}

		public int Count
		{
			get { return Items.Count; }
		}

		public object Item(object index)
		{
			if (index is int)
				return Items[(int)index - 1];
			foreach (ProjectItemModel item in Items)
				if (item.Name == (string)index)
					return item;
			throw new ArgumentException("No item " + index + ".");
		}

		public IEnumerator GetEnumerator()
		{
			return new List<ProjectItemModel>(Items).GetEnumerator();
		}
	}

	/// <summary>ProjectItem: a file; Name is its file name.</summary>
	public class ProjectItemModel : AutomationObject
	{
		readonly string path;

		public ProjectItemModel(string path)
		{
			this.path = path;
		}

		protected override Type[] AutomationTypes
		{
			get { return new Type[] { typeof(ProjectItem) }; }
		}

		public string Name
		{
			get { return Path.GetFileName(path); }
		}
	}
}
