/*
 * The settings file job: the wizard's settings (job, e-mail choice and details) are written to a
 * .TorteRia file and read back from it.
 */
using NUnit.Framework;

namespace CYVETO.CodeAuditor.UnitTests
{
    [TestFixture]
    public class SettingsFileTests : TempDatabaseTests
    {
        [Test]
        public void WritesAndLoadsSettingsFile()
        {
            string file = System.IO.Path.Combine(Folder, "Nightly.TorteRia");
            App.SelectedJob = "Nightly";
            SettingsData.Args[0].ShouldSendEmail = true;
            EmailDetails().ToEmail = "team@example.org";
            App.WriteConfig(file);

            App.SelectedJob = "Other";
            SettingsData.Args[0].ShouldSendEmail = false;
            EmailDetails().ToEmail = "";
            App.LoadConfig(file);

            Assert.AreEqual(1, SettingsData.Args.Count);
            Assert.AreEqual("Nightly", SettingsData.Args[0].Job);
            Assert.IsTrue(SettingsData.Args[0].ShouldSendEmail);
            Assert.AreEqual("team@example.org", SettingsData.EmailDetails[0].ToEmail);
        }
    }
}
