/*
 * Starts compiles of the open snippets through the main form's CompileAndRun, for all editors or
 * only the current one. The quick builds always make a console program at a new temporary file
 * name. The to-file builds first let the user pick a path and output kind. Every path casts
 * ServiceManager.Application to MainForm, so that object must be a MainForm.
 */
using System;
using System.IO;
using qualenex.SnippetCompiler.Forms;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Services
{
    class BuildService
    {
        public void BuildAll() {
            MainForm mainForm = (MainForm)ServiceManager.Application;
            // Path.GetTempFileName creates an empty file with a unique name on every call, so each
            // build gets its own output path.
            mainForm.CompileAndRun(true, Path.GetTempFileName(), CompileType.ConsoleExe, false);
        }

        public void BuildCurrent() {
            MainForm mainForm = (MainForm)ServiceManager.Application;
            mainForm.CompileAndRun(false, Path.GetTempFileName(), CompileType.ConsoleExe, false);
        }

        public void BuildCurrentToFile() {
            this.ToFile(false);
        }

        public void BuildAllToFile() {
            this.ToFile(true);
        }

        private void ToFile(bool all) {
            // Both kinds ask for the output file and its type; all only decides whether every open
            // snippet goes into it.
            String fileName = "";
            CompileType compileType = CompileType.ConsoleExe;

            using (SaveFileDialog saveFileDialog = new SaveFileDialog()) {
                saveFileDialog.Filter = "Console EXE (*.exe)|*.exe|WinForms EXE (*.exe)|*.exe|Dynamic Link Library (*.dll)|*.dll";
                saveFileDialog.Title = "Build";
                saveFileDialog.FileName = Path.GetFileNameWithoutExtension(ServiceManager.Editor.FileInfo.Name);

                if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                    fileName = saveFileDialog.FileName;

                    // FilterIndex starts at 1 and follows the order of the Filter string, so
                    // picking the second entry gives a WinForms program.
                    switch (saveFileDialog.FilterIndex) {
                        case 2:
                            // WinForms EXE
                            compileType = CompileType.WinFormsExe;
                            break;
                        case 3:
                            // Dynamic Link Library (*.dll)
                            compileType = CompileType.Dll;
                            break;
                        default: // 1
                            // Console EXE (*.exe)
                            compileType = CompileType.ConsoleExe;
                            break;
                    }
                }
                else {
                    // Cancelling the dialog returns here without compiling anything.
                    return;
                }
            }

            MainForm mainForm = (MainForm)ServiceManager.Application;
            mainForm.CompileAndRun(all, fileName, compileType, false);
        }
    }
}
