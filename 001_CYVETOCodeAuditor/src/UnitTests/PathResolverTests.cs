/*
 * The path resolver of Common: ${Name} in a path is replaced by the value stored under Name, in
 * the Default instance each special folder's path; a name it does not hold stays as it is.
 */
using System;
using NUnit.Framework;

using CYVETO.CodeAuditor.Common;

namespace CYVETO.CodeAuditor.UnitTests
{
    [TestFixture]
    public class PathResolverTests
    {
        [Test]
        public void ReplacesSpecialFolderNamesAndKeepsUnknownOnes()
        {
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            Assert.AreEqual(appData + "/Rules/${NoSuchFolder}", PathResolver.Default.Resolve("${ApplicationData}/Rules/${NoSuchFolder}"));
        }
    }
}
