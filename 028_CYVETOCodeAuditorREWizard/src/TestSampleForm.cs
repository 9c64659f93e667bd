/*
 * Edits one test case of a rule: its name, the sample text and whether the sample should pass the
 * rule. The rule's search pattern is shown read-only, and Test reports whether the pattern finds a
 * match in the sample, the way the rule searches. The caller seeds and reads txtCaseName,
 * txtExample and shouldPass; OK closes with DialogResult.OK once the case has a name and a sample.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.CodeAuditor.REWizard
{
	/// <summary>
	/// Test case editor for a rule's search pattern.
	/// </summary>
	public class TestSampleForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblPattern;
		private System.Windows.Forms.TextBox txtPattern;
		private System.Windows.Forms.Label lblCaseName;
		public System.Windows.Forms.TextBox txtCaseName;
		private System.Windows.Forms.Label lblExample;
		public System.Windows.Forms.TextBox txtExample;
		private System.Windows.Forms.RadioButton rdoShouldPass;
		private System.Windows.Forms.RadioButton rdoShouldFail;
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.Label lblResult;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		/// <summary>
		/// The search pattern the sample is tried against.
		/// </summary>
		private string pattern;

		public TestSampleForm(string pattern)
		{
			InitializeComponent();
			// A null pattern is stored as an empty string, so txtPattern and the validity check in
			// btnTest_Click never see null.
			this.pattern = pattern == null ? string.Empty : pattern;
			txtPattern.Text = this.pattern;
			// Starts with the sample expected to pass; callers change it afterwards through
			// shouldPass.
			rdoShouldPass.Checked = true;
		}

		/// <summary>
		/// True when the sample should pass the rule, false when the rule should report it.
		/// </summary>
		public bool shouldPass
		{
			get { return rdoShouldPass.Checked; }
			set
			{
				// Both buttons are set because clearing one radio button does not check its
				// sibling; with false, only the second assignment checks rdoShouldFail.
				rdoShouldPass.Checked = value;
				rdoShouldFail.Checked = !value;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// cancelButton carries DialogResult.Cancel and is the form's CancelButton, so Esc closes
		/// with Cancel, while okButton has no DialogResult and closes only through the checks in
		/// okButton_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblPattern = new System.Windows.Forms.Label();
			this.txtPattern = new System.Windows.Forms.TextBox();
			this.lblCaseName = new System.Windows.Forms.Label();
			this.txtCaseName = new System.Windows.Forms.TextBox();
			this.lblExample = new System.Windows.Forms.Label();
			this.txtExample = new System.Windows.Forms.TextBox();
			this.rdoShouldPass = new System.Windows.Forms.RadioButton();
			this.rdoShouldFail = new System.Windows.Forms.RadioButton();
			this.btnTest = new System.Windows.Forms.Button();
			this.lblResult = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPattern
			// 
			this.lblPattern.Location = new System.Drawing.Point(8, 8);
			this.lblPattern.Name = "lblPattern";
			this.lblPattern.Size = new System.Drawing.Size(200, 16);
			this.lblPattern.Text = "Search pattern:";
			// 
			// txtPattern
			// 
			this.txtPattern.Font = new System.Drawing.Font("Courier New", 9F);
			this.txtPattern.Location = new System.Drawing.Point(8, 26);
			this.txtPattern.Name = "txtPattern";
			this.txtPattern.ReadOnly = true;
			this.txtPattern.Size = new System.Drawing.Size(440, 21);
			this.txtPattern.TabStop = false;
			// 
			// lblCaseName
			// 
			this.lblCaseName.Location = new System.Drawing.Point(8, 56);
			this.lblCaseName.Name = "lblCaseName";
			this.lblCaseName.Size = new System.Drawing.Size(200, 16);
			this.lblCaseName.Text = "Test case &name:";
			// 
			// txtCaseName
			// 
			this.txtCaseName.Location = new System.Drawing.Point(8, 74);
			this.txtCaseName.Name = "txtCaseName";
			this.txtCaseName.Size = new System.Drawing.Size(440, 20);
			this.txtCaseName.TabIndex = 1;
			// 
			// lblExample
			// 
			this.lblExample.Location = new System.Drawing.Point(8, 102);
			this.lblExample.Name = "lblExample";
			this.lblExample.Size = new System.Drawing.Size(200, 16);
			this.lblExample.Text = "&Sample:";
			// 
			// txtExample
			// 
			this.txtExample.AcceptsReturn = true;
			this.txtExample.AcceptsTab = true;
			this.txtExample.Font = new System.Drawing.Font("Courier New", 9F);
			this.txtExample.Location = new System.Drawing.Point(8, 120);
			this.txtExample.Multiline = true;
			this.txtExample.Name = "txtExample";
			this.txtExample.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtExample.Size = new System.Drawing.Size(440, 140);
			this.txtExample.TabIndex = 2;
			this.txtExample.WordWrap = false;
			this.txtExample.TextChanged += new System.EventHandler(this.txtExample_TextChanged);
			// 
			// rdoShouldPass
			// 
			this.rdoShouldPass.Location = new System.Drawing.Point(8, 266);
			this.rdoShouldPass.Name = "rdoShouldPass";
			this.rdoShouldPass.Size = new System.Drawing.Size(220, 20);
			this.rdoShouldPass.TabIndex = 3;
			this.rdoShouldPass.Text = "This sample should &pass the rule";
			// 
			// rdoShouldFail
			// 
			this.rdoShouldFail.Location = new System.Drawing.Point(228, 266);
			this.rdoShouldFail.Name = "rdoShouldFail";
			this.rdoShouldFail.Size = new System.Drawing.Size(220, 20);
			this.rdoShouldFail.TabIndex = 4;
			this.rdoShouldFail.Text = "This sample should &fail the rule";
			// 
			// btnTest
			// 
			this.btnTest.Location = new System.Drawing.Point(8, 294);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(75, 23);
			this.btnTest.TabIndex = 5;
			this.btnTest.Text = "&Test";
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// lblResult
			// 
			this.lblResult.Location = new System.Drawing.Point(90, 298);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(358, 16);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(292, 328);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 6;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(373, 328);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "Cancel";
			// 
			// TestSampleForm
			// 
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(456, 359);
			this.Controls.Add(this.lblPattern);
			this.Controls.Add(this.txtPattern);
			this.Controls.Add(this.lblCaseName);
			this.Controls.Add(this.txtCaseName);
			this.Controls.Add(this.lblExample);
			this.Controls.Add(this.txtExample);
			this.Controls.Add(this.rdoShouldPass);
			this.Controls.Add(this.rdoShouldFail);
			this.Controls.Add(this.btnTest);
			this.Controls.Add(this.lblResult);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TestSampleForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Test Sample";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void txtExample_TextChanged(object sender, EventArgs e)
		{
			// an earlier answer no longer holds for the changed sample
			lblResult.Text = string.Empty;
		}

		/// <summary>
		/// Reports whether the search pattern finds a match in the sample.
		/// </summary>
		private void btnTest_Click(object sender, EventArgs e)
		{
			string error;
			// The pattern is first checked under RuleOptions; if that fails, a red message is
			// shown and testRegex is not called.
			if (!RegexCommon.IsValid(pattern, RegexCommon.RuleOptions, out error))
			{
				lblResult.ForeColor = Color.Red;
				lblResult.Text = "The search pattern is invalid.";
				return;
			}
			// found says only whether the pattern matches; it is not compared with shouldPass.
			bool found = RegexCommon.testRegex(txtExample.Text, pattern);
			// Resets the color that an earlier invalid-pattern message left red.
			lblResult.ForeColor = SystemColors.ControlText;
			lblResult.Text = found ? "The pattern is found in this sample." : "The pattern is not found in this sample.";
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// The name is trimmed so one made only of spaces is rejected, but the sample below is
			// not trimmed, so a whitespace-only sample is accepted.
			if (txtCaseName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "Please enter a name for the test case.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtCaseName.Focus();
				return;
			}
			if (txtExample.Text.Length == 0)
			{
				MessageBox.Show(this, "Please enter a sample to test.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtExample.Focus();
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
