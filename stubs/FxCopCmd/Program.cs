/*
 * Stand-in for FxCopCmd.exe, the console of the FxCop static analyzer. Takes the switches the
 * Health Auditor passes: /console, /file:ASSEMBLY (repeatable), /out:REPORT, /project:FILE.FxCop
 * (its Targets are analyzed too, and a rule file it disables turns off that rule category) and
 * /rule:FOLDER. A bare argument is taken as a project file, as fxcop.exe is started with one.
 * Each assembly is read with Mono.Cecil and checked against a few rules; every finding becomes a
 * Message element of the report, and a summary goes to standard output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Mono.Cecil;

namespace FxCopCmd
{
	public class Program
	{
		class Finding
		{
			public string TypeName;
			public string Category;
			public string CheckId;
			public string Target;
			public string Text;
		}

		public static int Main(string[] args)
		{
			List<string> files = new List<string>();
			string reportPath = null;
			string projectPath = null;
			string ruleFolder = null;

			foreach (string arg in args)
			{
				string lower = arg.ToLowerInvariant();
				if (lower.StartsWith("/file:"))
				{
					files.Add(arg.Substring(6));
				}
				else if (lower.StartsWith("/out:"))
				{
					reportPath = arg.Substring(5);
				}
				else if (lower.StartsWith("/project:"))
				{
					projectPath = arg.Substring(9);
				}
				else if (lower.StartsWith("/rule:"))
				{
					// The rule folder is only echoed to the console in this stub, whereas FxCopCmd
					// loads the rule assemblies found there; the checks below run no matter what
					// it names.
					ruleFolder = arg.Substring(6);
				}
				else if (lower == "/console" || lower == "/c")
				{
				}
				else if (File.Exists(arg))
				{
					projectPath = arg;
				}
				else
				{
					Console.Error.WriteLine("Unknown switch: " + arg);
					return 1;
				}
			}

			List<string> disabledCategories = new List<string>();
			if (projectPath != null)
			{
				XmlDocument project = new XmlDocument();
				project.XmlResolver = null;
				project.Load(projectPath);
				foreach (XmlElement target in project.SelectNodes("FxCopProject/Targets/Target"))
				{
					files.Add(target.GetAttribute("Name"));
				}
				foreach (XmlElement ruleFile in project.SelectNodes("FxCopProject/Rules/RuleFiles/RuleFile"))
				{
					if (ruleFile.GetAttribute("Enabled") == "False")
					{
						disabledCategories.Add(Path.GetFileNameWithoutExtension(ruleFile.GetAttribute("Name").Replace('\\', '/')).Replace("Rules", ""));
					}
				}
			}
			if (ruleFolder != null)
			{
				Console.WriteLine("Rules from: " + ruleFolder);
			}

			if (files.Count == 0)
			{
				Console.Error.WriteLine("No targets were specified.");
				return 1;
			}

			XmlDocument report = new XmlDocument();
			XmlElement root = report.CreateElement("FxCopReport");
			root.SetAttribute("Version", "1.35");
			report.AppendChild(report.CreateXmlDeclaration("1.0", "utf-8", null));
			report.AppendChild(root);
			XmlElement targets = report.CreateElement("Targets");
			root.AppendChild(targets);

			int total = 0;
			foreach (string file in files)
			{
				Console.WriteLine("Loaded " + Path.GetFileName(file) + "...");
				XmlElement target = report.CreateElement("Target");
				target.SetAttribute("Name", file);
				targets.AppendChild(target);
				XmlElement messages = report.CreateElement("Messages");
				target.AppendChild(messages);

				List<Finding> findings;
				try
				{
					findings = analyze(file);
				}
				catch (Exception ex)
				{
					Console.WriteLine("Could not load " + file + ": " + ex.Message);
					continue;
				}

				foreach (Finding finding in findings)
				{
					if (disabledCategories.Contains(finding.Category.Substring(finding.Category.LastIndexOf('.') + 1)))
					{
						continue;
					}
					XmlElement message = report.CreateElement("Message");
					message.SetAttribute("TypeName", finding.TypeName);
					message.SetAttribute("Category", finding.Category);
					message.SetAttribute("CheckId", finding.CheckId);
					message.SetAttribute("Target", finding.Target);
					XmlElement issue = report.CreateElement("Issue");
					// Every issue gets level Error in this stub, whereas FxCop reports issues at
					// varying levels such as Warning and CriticalError.
					issue.SetAttribute("Level", "Error");
					issue.InnerText = finding.Text;
					message.AppendChild(issue);
					messages.AppendChild(message);
					total++;
				}
			}

			if (reportPath != null)
			{
				Console.WriteLine("Writing report to " + reportPath + "...");
				report.Save(reportPath);
			}
			Console.WriteLine("Done: " + total + " messages.");
			return 0;
		}

		/// <summary>
		/// Only three kinds of finding are made here: a missing strong name, lower-case public or
		/// protected names, and public instance fields of visible classes. FxCop applies its far
		/// larger rule set.
		/// </summary>
		static List<Finding> analyze(string file)
		{
			List<Finding> findings = new List<Finding>();
			using (AssemblyDefinition assembly = AssemblyDefinition.ReadAssembly(file))
			{
				if (!assembly.Name.HasPublicKey)
				{
					findings.Add(finding("AssembliesShouldHaveValidStrongNames", "Microsoft.Design", "CA2210", assembly.Name.Name,
						"Sign '" + assembly.Name.Name + "' with a strong name key."));
				}
				foreach (TypeDefinition type in assembly.MainModule.GetTypes())
				{
					if (!isVisible(type))
					{
						continue;
					}
					if (startsLower(type.Name))
					{
						findings.Add(finding("IdentifiersShouldBeCasedCorrectly", "Microsoft.Naming", "CA1709", type.FullName,
							"Correct the casing of type name '" + type.Name + "'."));
					}
					foreach (FieldDefinition field in type.Fields)
					{
						if (field.IsPublic && !field.IsStatic && !type.IsValueType)
						{
							findings.Add(finding("DoNotDeclareVisibleInstanceFields", "Microsoft.Design", "CA1051", type.FullName + "." + field.Name,
								"Make '" + field.Name + "' private and provide a property to reach it."));
						}
					}
					foreach (MethodDefinition method in type.Methods)
					{
						if ((method.IsPublic || method.IsFamily) && !method.IsSpecialName && !method.IsConstructor && startsLower(method.Name))
						{
							findings.Add(finding("IdentifiersShouldBeCasedCorrectly", "Microsoft.Naming", "CA1709", type.FullName + "." + method.Name,
								"Correct the casing of member name '" + method.Name + "'."));
						}
					}
				}
			}
			return findings;
		}

		static bool isVisible(TypeDefinition type)
		{
			while (type.IsNested)
			{
				if (!type.IsNestedPublic)
				{
					return false;
				}
				type = type.DeclaringType;
			}
			return type.IsPublic;
		}

		static bool startsLower(string name)
		{
			return name.Length > 0 && char.IsLower(name[0]);
		}

		static Finding finding(string typeName, string category, string checkId, string target, string text)
		{
			Finding f = new Finding();
			f.TypeName = typeName;
			f.Category = category;
			f.CheckId = checkId;
			f.Target = target;
			f.Text = text;
			return f;
		}
	}
}
