/*
 * Maps each compiler type to the syntax definition file the editor should load. Initialize looks
 * for .ini files in the SyntaxHighlighting folder beside the executable. For any file that is
 * missing, it warns the user and falls back to EditControl's built-in default for that language.
 */
using System.IO;
using System.Collections.Specialized;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Edit;

namespace qualenex.SnippetCompiler
{
    public class SyntaxHighlightingUtil
    {
        /// <summary>
        /// Keyed by CompilerType; a later AddDefinition for the same type replaces the earlier
        /// entry.
        /// </summary>
        static private ListDictionary _definitions = new ListDictionary();

        static public void Initialize()
        {
            string path = Path.Combine(Application.StartupPath, "SyntaxHighlighting");
            AddDefinition(CompilerType.CSharp, Path.Combine(path, "csharp.ini"), EditControl.CSharpIni);
            AddDefinition(CompilerType.VB, Path.Combine(path, "vb.ini"), EditControl.VBIni);
            AddDefinition(CompilerType.ASPNET, Path.Combine(path, "vbscript.ini"), EditControl.VBScriptIni);
        }

        static public void AddDefinition(CompilerType compilerType, string filename, string defaultFilename)
        {
            if (File.Exists(filename))
            {
                _definitions[compilerType] = filename;
            }
            else
            {
                Util.ShowExclamationMessageBox("No file", "The syntax definition file '{0}' does not exist.  The default definition will be used.", filename);
                _definitions[compilerType] = defaultFilename;
            }
        }

        static public string GetDefinition(CompilerType compilerType)
        {
            // Returns null for a type that was never added, so Initialize must run before this is
            // called.
            return (string)_definitions[compilerType];
        }
    }
}
