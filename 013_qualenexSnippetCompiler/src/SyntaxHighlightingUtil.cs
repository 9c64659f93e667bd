/*
 * Keeps a map from file extension to syntax definition file path; AddDefinition fills it and
 * GetDefinition reads it.
 */
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;

using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler
{
    internal class SyntaxHighlightingUtil
    {
        public SyntaxHighlightingUtil()
        {
        }

        private static ListDictionary _definitions = new ListDictionary();

        public static void AddDefinition(string fileExtension, string filename)
        {
            string startupPath = System.IO.Path.Combine(Application.StartupPath, "SyntaxHighlighting");
            
            // An empty name stays empty, which records the extension with no definition file; any
            // other name is resolved under the SyntaxHighlighting folder beside the executable.
            if (filename != string.Empty)
                filename = System.IO.Path.Combine(startupPath, filename);

            // A second call for the same extension replaces the earlier path, and a missing file
            // is still stored after the warning.
            _definitions[fileExtension] = filename;

            if (filename != string.Empty && !File.Exists(filename))
            {
                Util.ShowExclamationMessageBox("No file", "The syntax definition file below does not exist. No syntax highlighting will be used for files with the '{1}' extension.\n\n{0}", filename, fileExtension);
            }
        }

        public static string GetDefinition(string fileExtension)
        {
            // Returns null for an extension that was never added.
            return (string)_definitions[fileExtension];
        }
    }
}
