/*
 * Helpers that prepare a compile. They make a unique temporary folder, write one code file per
 * open editor, copy the reference assemblies, build an app config that names a required runtime,
 * and list the installed runtimes. Folder and file failures are shown to the user in a message box
 * rather than thrown, so callers must handle a null folder.
 */
using System;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;
using qualenex.SnippetCompiler.Services;


namespace qualenex.SnippetCompiler
{

    class CompilerUtil
    {
        /// <summary>
        /// Each configured reference is copied by its file name into the folder, overwriting any
        /// file already there. A failed copy is reported and the loop goes on to the next
        /// reference. If two references share a file name, only the later copy remains.
        /// </summary>
        public static void CopyReferences(DirectoryInfo destinationDir) {
            foreach (String reference in ServiceManager.Settings.References) {
                try {
                    File.Copy(reference, Path.Combine(destinationDir.FullName, Path.GetFileName(reference)), true);
                }
                catch (Exception ex) {
                    Util.ShowErrorMessageBox("An error occurred while copying the reference '{0}' to '{1}':\n\n{2}", reference, destinationDir.FullName, ex.Message);
                }
            }
        }

        public static String GetNewCompileFolder() {
            // A new GUID subfolder under the base folder gives each call its own directory, for
            // example %TEMP%\SnippetCompilerTemp\<guid>.
            string path = Path.Combine(GetBaseCompileFolder(), Guid.NewGuid().ToString());
            try {
                Directory.CreateDirectory(path);
                return path;

            }
            catch (Exception ex) {
                Util.ShowErrorMessageBox("The following error occurred while trying to create the temporary compile directory '{0}':\n\n{1}", path, ex.Message);
                return null;
            }
        }

        public static String GetBaseCompileFolder() {
            return Path.Combine(Path.GetTempPath(), "SnippetCompilerTemp");
        }

        public static String[] CreateCodeFiles(String tempFolder) {
            ArrayList names = new ArrayList();

            String name;
            foreach (IEditor editor in ServiceManager.EditorContainer) {
                name = CreateCodeFile(editor, tempFolder);
                if (name != "") {
                    names.Add(name);
                }
            }

            return (String[])names.ToArray(typeof(String));
        }

        public static String CreateCodeFile(IEditor editor, String tempFolder) {
            int index = ServiceManager.EditorContainer.IndexOf(editor);

            // The file is named by the editor's position in the container and has no extension, so
            // the third editor writes to "2". Writing again replaces any earlier file with that
            // name.
            String path = Path.Combine(tempFolder, index.ToString());
            StreamWriter writer = null;
            try {
                writer = new StreamWriter(path, false);
                writer.Write(editor.Text);
                writer.Close();
            }
            catch (Exception ex) {
                Util.ShowErrorMessageBox("The following error occurred while trying to write the code file for '{0}':\n\n{1}", editor.FileInfo.Name, ex.Message);
                path = "";
            }
            finally {
                if (writer != null) {
                    writer.Close();
                }
            }

            return path;
        }

        public static String CreateAppConfig(String runtimeVersion) {
            // For "v2.0.50727" this gives a configuration whose requiredRuntime element has the
            // version v2.0.50727.
            return string.Format("<configuration><startup><requiredRuntime version=\"{0}\"/></startup></configuration>", runtimeVersion);
        }

        public static String[] GetRuntimeVersions() {
            // The pattern is not anchored, so it matches any folder name that contains v followed
            // by three dotted numbers. "v2.0.50727" passes, but "v1.0" does not.
            Regex versionRegex = new Regex(@"v[0-9]+\.[0-9]+\.[0-9]+");

            String[] runtimeVersions;

            // Runtimes are looked up under %windir%\Microsoft.NET\Framework. If that folder is
            // missing, the method returns an empty array.
            // Without %windir% (Mono on Unix) there is no such folder and no runtime to list.
            String windir = Environment.GetEnvironmentVariable("windir");
            if (windir == null) {
                return new String[0];
            }
            String frameworkFolder = Path.Combine(windir, @"Microsoft.NET\Framework");
            DirectoryInfo dir = new DirectoryInfo(frameworkFolder);

            if (dir.Exists) {
                ArrayList versions = new ArrayList();
                foreach (DirectoryInfo frameworkDir in dir.GetDirectories()) {
                    String name = frameworkDir.Name;
                    // Make sure it's a version directory and that it contains mscorlib.dll
                    if (versionRegex.IsMatch(name) && frameworkDir.GetFiles("mscorlib.dll").Length > 0) {
                        versions.Add(name);
                    }
                }

                runtimeVersions = (String[])versions.ToArray(typeof(String));
            }
            else {
                runtimeVersions = new String[0];
            }

            return runtimeVersions;
        }
    }
}
