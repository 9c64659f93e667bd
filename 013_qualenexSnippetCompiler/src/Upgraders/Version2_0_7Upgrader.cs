/*
 * The upgrade step for 2.0.7 moves every file in the syntax highlighting folder into a new
 * subfolder named Old, or Old plus a number. Subfolders that already exist stay in place.
 */
using System;
using System.IO;
using qualenex.SnippetCompiler.Configuration;

namespace qualenex.SnippetCompiler.Upgraders
{

    class Version2_0_7Upgrader : Upgrader
    {
        public Version2_0_7Upgrader(Upgrader next) : base(next) {
        }

        protected override void PerformUpgrade() {
            DirectoryInfo syntaxHighlightingDir = Paths.SyntaxHighlightingDirectory;
            if (syntaxHighlightingDir.Exists) {
                string oldStylesDir = GetUniqueFolder(Path.Combine(syntaxHighlightingDir.FullName, "Old"));
                Directory.CreateDirectory(oldStylesDir);

                foreach (FileInfo styleFileInfo in syntaxHighlightingDir.GetFiles()) {
                    styleFileInfo.MoveTo(Path.Combine(oldStylesDir, styleFileInfo.Name));
                }
            }
        }

        public override Version Version {
            get { return new Version(2, 0, 7); }
        }

        private string GetUniqueFolder(string folderName) {
            int i = 1;
            string newFolderName = folderName;
            // Numbers are added straight onto the name until an unused one is found. If Old and
            // Old1 exist, the result is Old2.
            while (Directory.Exists(newFolderName)) {
                newFolderName = folderName + (i++).ToString();
            }

            return newFolderName;
        }
    }
}
