using System;
using System.Collections;
using System.IO;

namespace qualenex.SnippetCompiler
{
    public class Upgrader
    {
        /// <summary>
        /// Bound to the shared Settings.Instance when the class is first used.
        /// </summary>
        static private Settings _settings = Settings.Instance;

        static public void Upgrade()
        {
            UpgradeReferences();
        }

        static public void UpgradeReferences()
        {
            if (_settings.MostRecentVersion < new Version(1, 10, 0, 1))
            {
                // Contains compares with case-sensitive string equality, so a stored "system.dll"
                // does not count and "System.dll" is added as well.
                ArrayList references = new ArrayList(_settings.References);

                // add new, required references
                if (!references.Contains("mscorlib.dll"))
                {
                    references.Add("mscorlib.dll");
                }
                if (!references.Contains("System.dll"))
                {
                    references.Add("System.dll");
                }

                // store the framework directory;  we'll prepend it to the references
                string frameworkDirectory = qualenex.IO.Path.GetFrameworkDirectory();

                // iterate through the references - figure out which ones exist
                ArrayList actualReferences = new ArrayList();
                foreach (string reference in references)
                {
                    // A reference found as given, whether absolute or relative to the current
                    // directory, is kept unchanged. Otherwise the name is tried inside the
                    // framework directory; for example, System.dll becomes that directory joined
                    // with System.dll.
                    if (File.Exists(reference))
                    {
                        actualReferences.Add(reference);
                    }
                    else
                    {
                        string oldReferencePath = Path.Combine(frameworkDirectory, reference);
                        if (File.Exists(oldReferencePath))
                        {
                            actualReferences.Add(oldReferencePath);
                        }
                        else
                        {
                            // An unresolved name is reported once and left out of the stored list.
                            Util.ShowInfoMessageBox("References", "While upgrading references, the reference '{0}' could not be resolved.  Please add it via Tools|References.", reference);
                        }
                    }
                }

                // The whole stored list is replaced, so only resolved paths remain.
                _settings.References = (string[])actualReferences.ToArray(typeof(string));
            }
        }
    }
}
