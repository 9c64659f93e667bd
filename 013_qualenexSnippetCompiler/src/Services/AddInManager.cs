/*
 * Finds add-ins in the AddIns folder under the application's startup path. Every DLL there is
 * loaded, and each type that implements qualenex.SnippetCompiler.IAddIn is created and given the
 * service manager. An add-in that fails to construct or initialize is reported and skipped, so
 * only fully initialized ones reach AddIns. If the folder is missing, the list stays empty.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Services
{
    class AddInManager
    {
        private ArrayList _addIns = new ArrayList();

        public ICollection AddIns {
            get { return _addIns; }
        }

        public void Load() {
            string addInsPath = Path.Combine(Application.StartupPath, "AddIns");
            if (!Directory.Exists(addInsPath)) {
                return;
            }

            string[] filePaths = Directory.GetFiles(addInsPath);
            foreach (string filePath in filePaths) {
                // We'll load all *.dll files in the addins folder because each
                //   type in the dll needs to be checked to see if it's an add-in
                if (Path.GetExtension(filePath).ToLower() == ".dll") {
                    // The assembly is loaded by a name taken from the file name, not by its path,
                    // so normal assembly probing decides which file is found. Exceptions from this
                    // load or from GetTypes are not caught here, so they leave Load.
                    Assembly currAssembly = Assembly.Load(Path.GetFileNameWithoutExtension(filePath));
                    foreach (Type type in currAssembly.GetTypes()) {
                        // The interface is matched by its full name as a string.
                        // Activator.CreateInstance needs a public parameterless constructor on the
                        // type.
                        if (type.GetInterface("qualenex.SnippetCompiler.IAddIn") != null) {
                            IAddIn addIn = null;

                            try {
                                addIn = (IAddIn)Activator.CreateInstance(type);
                            }
                            catch (Exception ex) {
                                string msg = String.Format("An error occurred while trying to create the '{0}' addin and it will be skipped.\n{1}", type.FullName, ex.Message);
                                MessageBox.Show(msg, "Failed Add-In Load", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                continue;
                            }

                            try {
                                addIn.Initialize(ServiceManager.Instance);
                            }
                            catch (Exception ex) {
                                string msg = String.Format("An error occurred while initializing the '{0}' addin and it will be skipped.\n{1}", type.FullName, ex.Message);
                                MessageBox.Show(msg, "Failed Add-In Load", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                continue;
                            }

                            _addIns.Add(addIn);
                        }
                    }
                }
            }
        }
    }
}
