/*
 * Prepares the user's settings and database copies once for every fixture, as Startup does
 * before the program first touches CodeAuditorApplication.
 */
using NUnit.Framework;

using CYVETO.CodeAuditor.Common;

namespace CYVETO.CodeAuditor
{
    [SetUpFixture]
    public class StartupTests
    {
        [OneTimeSetUp]
        public void CopyUserFiles()
        {
            CommHelper.checksSettingFile();
            CommHelper.checksDatabaseFile();
        }
    }
}
