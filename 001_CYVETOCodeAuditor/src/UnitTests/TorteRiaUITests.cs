/*
 * Drives the rule-editing form and the wizard screens through their Windows Forms controls, the
 * way a user clicks and types. Before each test, the base class loads a copy of the shipped
 * database, SetUp makes its job current as the Select Job page does and opens a fresh edit form
 * (the free edition's read-only viewer), so tests do not share that form's state. Controls are
 * found by name, searching nested containers too; a missing name makes the [0] indexer throw,
 * which fails the test. Questions the forms ask are answered through ModalAnswer.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;
using NUnit.Framework;

using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Common;
using CYVETO.CodeAuditor.WindowsUI;

namespace CYVETO.CodeAuditor.UnitTests
{
	[TestFixture, Apartment(System.Threading.ApartmentState.STA)]
	public class TorteRiaUITests : TempDatabaseTests
	{
		/// <summary>
		/// Replaced with a new, shown instance by SetUp before every test.
		/// </summary>
		private Form04RulesEditRuleForm m_Form04Edit;

		[SetUp]
		public void SetUp()
		{
			Job.SetCurrentJob(JobCollection.GetJobList()[0]);

			m_Form04Edit = new Form04RulesEditRuleForm();
			m_Form04Edit.JobRulePosition = 1;
			m_Form04Edit.ShowInTaskbar = false;

            // The form must be visible, because PerformClick only raises Click when the button can
            // be selected, which needs the button and its parents shown and enabled.
            m_Form04Edit.Show();
		}

		[TearDown]
		public void CloseEditForm()
		{
			m_Form04Edit.Dispose();
		}
		
		/// <summary>
		/// Passes as long as clicking OK raises no exception; nothing about the saved rule is
		/// asserted.
		/// </summary>
		[Test]
		public void TestForm04RulesEditRuleFormSave()
		{
			// Test if the 'Save' function is working.
			((Button)m_Form04Edit.Controls.Find("okButton", true)[0]).PerformClick();
		}


        [Test]
        public void TestModiyTestSearchTextBox()
        {
            Button applyButton = ((Button)m_Form04Edit.Controls.Find("applyButton", true)[0]);
            TextBox searchForTextBox = ((TextBox)m_Form04Edit.Controls.Find("searchForTextBox", true)[0]);
            TabControl tabControl = (TabControl)m_Form04Edit.Controls.Find("ruleTabControl", true)[0];
            
            // verify the 'Apply' button is disable on form load.
            Assert.IsFalse(applyButton.Enabled, "Unmodified Search Text BoxApply button should be disabled.");
            
            // Select 'Search for' tab.
            tabControl.SelectedIndex = 1;
            // Setting Text raises TextChanged, which this test expects alone to enable Apply, with
            // no other call.
            searchForTextBox.Text = "Search Something For me If Apply button enable which means I am working.";
            
            // verify the 'Apply' button enable on modifing 'Search for' TextBox
            Assert.IsTrue(applyButton.Enabled, "Modified Search TextBox Apply button doesn't enable.");
        }

        /// <summary>
        /// Walks the wizard in screen order through each form's static accessor, clicking Next on
        /// most screens, Skip on the start-process screen and Finish (the close button) on the
        /// finished screen, which asks before it exits; the answer No keeps the wizard open.
        /// </summary>
        [Test]
        public void TestWizard()
        {
            // Startup shows the welcome form before the message loop starts.
            Form01WelcomeForm.GetForm01WelcomeForm.Show();
            ((Button)Form01WelcomeForm.GetForm01WelcomeForm.Controls.Find("btnNext", true)[0]).PerformClick();
            ((Button)Form02SelectJobForm.GetForm02SelectJobForm.Controls.Find("btnNext", true)[0]).PerformClick();
            ((Button)Form03SelectFilesForm.GetForm03SelectFilesForm.Controls.Find("btnNext", true)[0]).PerformClick();
            ((Button)Form04RulesForm.GetForm04RulesForm.Controls.Find("btnNext", true)[0]).PerformClick();
            ((Button)Form05EmailAndScheduleForm.GetForm05EmailAndScheduleForm.Controls.Find("btnNext", true)[0]).PerformClick();
            ((Button)Form06CommandLineForm.GetForm06CommandLineForm.Controls.Find("btnNext", true)[0]).PerformClick();
            ((Button)Form07StartProcessForm.GetForm07StartProcessForm.Controls.Find("btnSkip", true)[0]).PerformClick();
            ((Button)Form08ResultsForm.GetForm08ResultsForm.Controls.Find("btnNext", true)[0]).PerformClick();
            // Back returns to the previous step, and Next goes on again.
            ((Button)Form09FinishedForm.GetForm09FinishedForm.Controls.Find("btnBack", true)[0]).PerformClick();
            Assert.IsTrue(Form08ResultsForm.GetForm08ResultsForm.Visible, "Back did not return to the results.");
            ((Button)Form08ResultsForm.GetForm08ResultsForm.Controls.Find("btnNext", true)[0]).PerformClick();
            using (ModalAnswer exitQuestion = new ModalAnswer("No"))
            {
                ((Button)Form09FinishedForm.GetForm09FinishedForm.Controls.Find("btnCancel", true)[0]).PerformClick();
                StringAssert.Contains("exit", exitQuestion.Text);
            }
            Assert.IsTrue(Form09FinishedForm.GetForm09FinishedForm.Visible, "The wizard closed although the user answered No.");
        }

        /// <summary>
        /// The wizard pages' small header stretches its picture into a 190 by 96 box at the bar's
        /// right edge, so a narrower picture is shown whole.
        /// </summary>
        [Test]
        public void SmallHeaderShowsANarrowPictureWithinTheBar()
        {
            using (CodeAuditorHeaderBar bar = new CodeAuditorHeaderBar())
            using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(100, 96))
            using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(584, 100))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(picture))
                    g.Clear(System.Drawing.Color.Red);
                bar.HeaderStyle = CodeAuditorHeaderBar.Style.SmallHeader;
                bar.Size = new System.Drawing.Size(584, 100);
                bar.HeaderImage = picture;
                bar.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, 584, 100));
                Assert.AreEqual(System.Drawing.Color.Red.ToArgb(), shot.GetPixel(400, 50).ToArgb());
            }
        }
    }
}
