/*
 * Works out a project's kind and language from its file name and, for VB and C# projects, from a
 * ProjectType entry inside the file. HasAssemblyOutput then combines the two to say whether an
 * assembly can be produced. All members are static, and the private constructor prevents
 * instances.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

using CYVETO.HealthAuditor.Common;

namespace CYVETO.HealthAuditor.BaseVSAddIn
{
    /// <summary>
    /// This class cannot be inherited.
    /// </summary>
    public sealed class VSProject
    {
        private VSProject() {}

        //the type is not enough to determine the project is a windows or web application
        //it just means the project is vb or cs project 
        public static ProjectType GetProjectType(string ProjectFile)
        {
            ProjectType type = ProjectType.Unknown;

            // The extension is the text after the last dot: "Shop.Web.csproj" gives "csproj". A
            // name without a dot yields the whole string and falls to Unknown.
            switch (ProjectFile.Substring(ProjectFile.LastIndexOf(".") + 1))
            {
                case "vbproj":
                case "csproj":
                    // Only VB and C# files are opened and searched. Any value other than exactly
                    // "Web", including no match, counts as Windows, and a missing or unreadable
                    // file throws out of this method.
                    if (checkProjectType(ProjectFile) == "Web")
                    {
                        type = ProjectType.Web;
                    }
                    else
                    {
                        type = ProjectType.Windows;
                    }                   
                    break;
                default:
                    type = ProjectType.Unknown;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Returns the quoted value after ProjectType = in the file, or an empty string when no
        /// such text is found.
        /// </summary>
        private static string checkProjectType(string projFile)
        {
            string projectType = "";
            StreamReader sr = null;
            try
            {
                sr =  File.OpenText(projFile);
                
                // Matches text such as ProjectType = "Web" and captures Web; exactly one space
                // must stand on each side of the equals sign.
                Regex projectTypeRegex = new Regex(@"\bProjectType = ""(?<ProjectType>.*)\b""");

                Match resultMatch = projectTypeRegex.Match(sr.ReadToEnd());
                
                sr.Close();

                if (resultMatch.Success)
                {
                    projectType = resultMatch.Groups["ProjectType"].Value;
                }
            }
            finally
            {
                // Closes the reader when reading or matching throws; on success it was already
                // closed above.
                if (sr != null)
                {
                    sr.Close();
                }
            }

            return projectType;
        }

        public static ProjectLanguage GetProjectLanguage(string ProjectFile)
        {
            switch (ProjectFile.Substring(ProjectFile.LastIndexOf(".") + 1))
            {
                case "vbproj":
                    return ProjectLanguage.VB;
                case "csproj":
                    return ProjectLanguage.CS;
                // Both extensions give VC, so HasAssemblyOutput treats them like C++ projects.
                case "vjsproj":
                case "vcproj":
                    return ProjectLanguage.VC;
                default:
                    return ProjectLanguage.NoCode;
            }
        }

        //check the project can has assembly output or not
        //remove unsupported types, at the moment we can only get assembly from C#, VB, VC++ web and windows project
        //check "ExtensibilityModel.OutputGroups.Item" for detail.
        public static bool HasAssemblyOutput(ProjectType projType, ProjectLanguage projLanguage)
        {
            // An Unknown type always yields false, and so does NoCode: Windows with NoCode is
            // false.
            if (projType == ProjectType.Web || projType == ProjectType.Windows)
            {
                if (projLanguage == ProjectLanguage.CS || projLanguage == ProjectLanguage.VB || projLanguage == ProjectLanguage.VC)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
