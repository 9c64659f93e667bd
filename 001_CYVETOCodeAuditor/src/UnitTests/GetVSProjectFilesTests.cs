/*
 * Feeds stored project files of three kinds to CommHelper.GetFilesInProjectByContents and checks
 * how many files it lists and that named ones are present. Each expected entry is built with
 * Path.Combine from the given directory and a file name, so the results are full paths under that
 * directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NUnit.Framework;

using CYVETO.CodeAuditor.Common;

namespace CYVETO.CodeAuditor.UnitTests
{
    [TestFixture]
    public class GetVSProjectFilesTests
    {
        [Test]
        public void TestVS2003CSProj()
        {
            // Reads the project text from the VSProjects resource class, not from disk.
            string fileContents = VSProjects.VS2003CSProj;
            string projectDirectory = @"C:\NoSuchFolder";

            // Expect 15 files to be returned
            List<string> files = CommHelper.GetFilesInProjectByContents(fileContents, projectDirectory, false);

            Assert.AreEqual(15, files.Count);
            Assert.AreEqual(true, files.Contains(Path.Combine(projectDirectory, "BaseForm.cs")));
            Assert.AreEqual(true, files.Contains(Path.Combine(projectDirectory, "AssemblyInfo.cs")));
        }

        [Test]
        public void TestVS2005CSProj()
        {
            string fileContents = VSProjects.VS2005CSProj;
            string projectDirectory = @"C:\NoSuchFolder";

            // Expect 6 files to be returned
            List<string> files = CommHelper.GetFilesInProjectByContents(fileContents, projectDirectory, false);

            Assert.AreEqual(6, files.Count);
            Assert.AreEqual(true, files.Contains(Path.Combine(projectDirectory, "OptionsUI.cs")));
            Assert.AreEqual(true, files.Contains(Path.Combine(projectDirectory, "VSAddInMain.cs")));
        }

        [Test]
        public void TestVS2005RptProj()
        {
            string fileContents = VSProjects.VS2005RptProj;
            string projectDirectory = @"C:\NoSuchFolder";

            // Expect 1 file to be returned
            List<string> files = CommHelper.GetFilesInProjectByContents(fileContents, projectDirectory, false);

            // A report project yields its report definition file, so the listing covers project
            // items beyond C# sources.
            Assert.AreEqual(1, files.Count);
            Assert.AreEqual(true, files.Contains(Path.Combine(projectDirectory, "Report1.rdl")));
        }
    }
}
