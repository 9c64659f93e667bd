/*
 * Provides file and folder utilities for the tool. It makes sure per-user copies of the default
 * settings file and the results database exist. It can reset the database by archiving the current
 * file under a unique zz-prefixed name and copying a fresh one from the install folder. It also
 * lists the source files a project file references. GetzzFileName, CreateNewFileName and Append
 * work together to pick a free archive name.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Configuration;
using Microsoft.ApplicationBlocks.ConfigurationManagement;
using System.Windows.Forms;

namespace CYVETO.CodeAuditor.Common
{
    /// <summary>
    /// Common utility methods
    /// </summary>
    public static class CommHelper
    {
        /// <summary>
        /// Documents\My Code Auditor Data with a trailing separator, so a file name can be appended
        /// directly. It is computed once, when the class is first used.
        /// </summary>
        static string _defaultDatabasePath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "My Code Auditor Data") + Path.DirectorySeparatorChar;

        public static string StripIllegalCharacters(string s)
        {
            // Removes the characters / : * ? " < > |, so "a:b?c" becomes "abc". The backslash in
            // the pattern only escapes the slash, so backslashes stay.
            Regex illegalFileRegex = new Regex("[\\/:*?\"<>|]");
            string replacement = "";   // Could also use "_" to preserve character count
            return illegalFileRegex.Replace(s, replacement);
        }

        public static bool checkSettingVersion()
        {
            try
            {
                // True only when the stored VersionNumber equals the running product version. A
                // missing item or any other error also gives false.
                string hasUpgraded = Microsoft.ApplicationBlocks.ConfigurationManagement.ConfigurationManager.Items["VersionNumber"].ToString();
                if (hasUpgraded == Application.ProductVersion)
                {
                    return true;
                }
                return false;

            }
            catch
            {
                return false;
            }
        }

        public static void checksSettingFile()
        {
            // Seeds the user's Settings.config from DefaultSettings.config beside the application
            // only when it is missing, so existing user settings are kept.
            String localSettingAppPath = Path.Combine(Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "CYVETO"), "CYVETO Code Auditor");
            string localSettingFilePath = Path.Combine(localSettingAppPath, "Settings.config");
            if (!File.Exists(localSettingFilePath))
            {
                Directory.CreateDirectory(localSettingAppPath);
                File.Copy(Path.Combine(BaseConfiguration.ApplicationPath,"DefaultSettings.config"), localSettingFilePath);
            }
        }

        public static void checksDatabaseFile()
        {
            String localdbPath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "My Code Auditor Data");
            string localSettingFilePath = Path.Combine(localdbPath, "TorteRia2000.mdb");
            // Copies the shipped database into the documents folder only if no copy exists there
            // yet.
            if (!File.Exists(localSettingFilePath))
            {
                Directory.CreateDirectory(localdbPath);
                File.Copy(Path.Combine(BaseConfiguration.ApplicationPath, "TorteRia2000.mdb"), localSettingFilePath);
            }
        }

        public static void resetDataBaseFile()
        {
            string resetDatabaseName = _defaultDatabasePath + "TorteRia2000.mdb";

            resetDataBaseFile(resetDatabaseName);
        }

        public static void resetDataBaseFile(string resetDatabaseName)
        {
            // This is the clean database shipped with the application. Without it no reset is
            // possible, so the method throws before touching the current file.
            string streamingDB = Path.Combine(BaseConfiguration.ApplicationPath, "TorteRia2000.mdb");

            if (!Directory.Exists(_defaultDatabasePath))
            {
                Directory.CreateDirectory(_defaultDatabasePath);
            }

            if (!File.Exists(streamingDB))
            {
                throw new ApplicationException("Code Auditor's system files are corrupted. Please reinstall your application");
            }
            else
            {
                if (File.Exists(resetDatabaseName))
                {
                    // The current database is archived, not deleted. For C:\D\X.mdb it is moved to
                    // C:\D\zzX.mdb, or to zzX(1).mdb, zzX(2).mdb and so on if earlier archives
                    // exist. The fresh copy is then written, overwriting if needed.
                    File.Move(resetDatabaseName, CreateNewFileName(GetzzFileName(resetDatabaseName)));
                }
                File.Copy(streamingDB, resetDatabaseName, true);
            }

        }

        public static string GetzzFileName(string fileName)
        {
            FileInfo fi = new FileInfo(fileName);
            // Keeps the folder and only prefixes the name, so the archive sits beside the
            // original.
            return Path.Combine(fi.DirectoryName, "zz" + fi.Name);
        }

        public static string CreateNewFileName(string filename)
        {
            int i = 0;
            // Keeps raising the counter through Append until the name is unused, so an existing
            // archive is never overwritten.
            while (File.Exists(filename))
            {
                FileInfo fi = new FileInfo(filename);
                string filenamebody = Append(fi.Name);
                filename = Path.Combine(fi.DirectoryName, filenamebody);

                i++;
            }
            return filename;
        }

        /// <summary>
        /// append or increase the counter in a file name
        /// </summary>
        /// <param name="s">file name</param>
        /// <returns>file name with the counter</returns>
        public static string Append(string s)
        {
            string r = string.Empty;
            // must be in the form of filezz(1), filezz(2)
            Regex rgx = new Regex(@"\((\d+)\)");
            // Looks for a "(digits)" group, so "zzX(1).mdb" becomes "zzX(2).mdb".
            Match m = rgx.Match(s);
            // if matched, add 1 to the number
            if (m.Success)
            {
                int number = int.Parse(m.Groups[1].Value);
                number++;
                // replace the number matched with the string recreated
                r = rgx.Replace(s, "(" + number.ToString() + ")");
            }
            else
            {
                // a file name without a dot, like tt, gets tt(1)
                string[] parts = s.Split(new char[] { '.' }, 2);
                // Without a counter, "(1)" is inserted before the first dot, so "zzX.mdb" becomes
                // "zzX(1).mdb".
                if (parts.Length > 1)
                {
                    r = parts[0] + "(1)." + parts[1];
                }
                else
                {
                    r = s + "(1)";
                }
            }
            return r;
        }

        /// <summary>
        /// check if the mdb file is read only
        /// </summary>
        /// <param name="fileName">mdb file name</param>
        /// <returns>true if the passed file is read only.</returns>
        public static bool isReadOnly(string fileName)
        {
            return (File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
        }

        public static void MoveDirectory(string fromPath, string toPath)
        {

            MoveDirectory(fromPath, toPath, FileAttributes.Normal);
        }
        /// <summary>
        /// restore corruptted file
        /// </summary>
        /// <param name="fromPath"></param>
        /// <param name="toPath"></param>
        /// <param name="fa"></param>
        public static void MoveDirectory(string fromPath, string toPath, FileAttributes fa)
        {
            // Both folders are created if missing, so a missing source yields an empty target
            // folder.
            if (!Directory.Exists(fromPath))
            {
                Directory.CreateDirectory(fromPath);
            }
            if (!Directory.Exists(toPath))
            {
                Directory.CreateDirectory(toPath);
            }

            string[] fromFiles = Directory.GetFiles(fromPath);
            foreach (string fromFile in fromFiles)
            {
                string toFile = Path.Combine(toPath, Path.GetFileName(fromFile));
                if (File.Exists(toFile))
                {
                    // An existing target first gets the given attributes, Normal by default, so a
                    // read-only file can be overwritten by the copy that follows. Only top-level
                    // files are copied, and the source files stay in place.
                    File.SetAttributes(toFile, fa);

                }
                File.Copy(fromFile, toFile, true);
            }
        }

        /// <summary>
        /// get all the files in a particular project
        /// </summary>
        /// <param name="projectFile">project file object</param>
        /// <returns>file names included in the project</returns>
        public static List<string> GetFilesInProject(string projectFile)
        {
            string contents;

            using (TextReader tr = File.OpenText(projectFile))
            {
                contents = tr.ReadToEnd();
                tr.Close();
            }
            {

                // Entries are resolved against the project file's own folder and kept only if the
                // file exists.
                string folder = Path.GetDirectoryName(projectFile);
                return GetFilesInProjectByContents(contents, folder, true);
            }

        }

        public static List<string> GetFilesInProjectByContents(string projectFileContents, string baseFolder, bool checkFileExists)
        {

            List<string> retVal = new List<string>();

            // The pattern comes from the RegularExpression resources and must define a FileName
            // group; each match adds one path.
            Regex rgx = new Regex(RegularExpression.GetFilesInProject);
            MatchCollection matches = rgx.Matches(projectFileContents);

            foreach (Match m in matches)
            {
                // A relative entry such as src\a.cs under C:\P becomes C:\P\src\a.cs. An absolute
                // entry replaces the base folder. Project files write backslashes, which become
                // this system's separator.
                string filePath = Path.Combine(baseFolder,m.Groups["FileName"].Value.Replace('\\', Path.DirectorySeparatorChar));
                // With checkFileExists false, every matched entry is returned, even if the file is
                // absent.
                if (File.Exists(filePath) || !checkFileExists)
                {
                    retVal.Add(filePath);
                }
            }
            return retVal;
        }
    }
}
