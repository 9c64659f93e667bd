/*
 * Dialog that adds or edits one exception of a rule: its name, the regular expression it looks
 * for, where it looks (file content, file name or folder, as RegexSearchType values) and whether
 * the pattern should exist. The rule editor seeds and reads the four properties; the dialog only
 * checks them. The "..." button opens the regular expression wizard on the pattern. OK needs a
 * name and a pattern that parses.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Rules;
using CYVETO.CodeAuditor.REWizard;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.CodeAuditor.WindowsUI
{
	/// <summary>
	/// The Cancel button carries DialogResult.Cancel and is the form's CancelButton, so Esc also
	/// closes without saving. DialogResult becomes OK only in okButton_Click, after both checks
	/// pass.
	/// </summary>
	public class Form04RulesEditExceptionForm : CYVETO.Framework.WindowsUI.BaseForm
	{
		private System.Windows.Forms.Label lblExceptionName;
		private System.Windows.Forms.TextBox txtExceptionName;
		private System.Windows.Forms.Label lblSearchIn;
		private System.Windows.Forms.ComboBox cboSearchIn;
		private System.Windows.Forms.Label lblSearchString;
		private System.Windows.Forms.TextBox txtSearchString;
		private System.Windows.Forms.Button editRegexButton;
		private System.Windows.Forms.ComboBox cboShouldExist;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		/// <summary>
		/// Shows the validation messages next to the name and pattern boxes. okButton_Click clears
		/// both marks before checking again, so a field that has been fixed loses its old mark.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorp;
		private System.ComponentModel.IContainer components;

		public Form04RulesEditExceptionForm(ExceptionFormUse use)
		{
			InitializeComponent();
			// CanSearchIn works by SelectedIndex, not by Value, so it equals a RegexSearchType
			// value only while DisplayConverter lists the values in the order 0, 1, 2.
			cboSearchIn.DataSource = DisplayConverter.Convert<RegexSearchType>();
			cboSearchIn.ValueMember = "Value";
			cboSearchIn.DisplayMember = "DisplayName";
			cboShouldExist.Items.AddRange(new object[] { "Should Exist", "Should Not Exist" });
			// Index 0 is what ShouldExist reads as true, so a new exception starts as "Should
			// Exist".
			cboShouldExist.SelectedIndex = 0;
			// The use only sets the title; adding and editing otherwise behave the same.
			this.Text = (use == ExceptionFormUse.AddException ? "Add Exception" : "Edit Exception");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Properties

		/// <summary>
		/// Where the pattern is looked for, as a RegexSearchType value: 0 file content, 1 file
		/// name, 2 folder.
		/// </summary>
		public int CanSearchIn
		{
			// When nothing is selected (index -1), the getter reports 0, the file-content search.
			// The setter passes the value straight through, so an index outside the list makes the
			// ComboBox throw.
			get { return cboSearchIn.SelectedIndex < 0 ? 0 : cboSearchIn.SelectedIndex; }
			set { cboSearchIn.SelectedIndex = value; }
		}

		public string ExceptionName
		{
			// The name is trimmed here, so a name of only spaces reads as empty and fails the
			// check in okButton_Click. The setter stores the text as given.
			get { return txtExceptionName.Text.Trim(); }
			set { txtExceptionName.Text = value; }
		}

		public string SearchString
		{
			// The pattern is not trimmed, because spaces are part of a regular expression.
			get { return txtSearchString.Text; }
			set { txtSearchString.Text = value; }
		}

		public bool ShouldExist
		{
			// Both index 1 and no selection (-1) read as false.
			get { return cboShouldExist.SelectedIndex == 0; }
			set { cboShouldExist.SelectedIndex = value ? 0 : 1; }
		}

		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblExceptionName = new System.Windows.Forms.Label();
			this.txtExceptionName = new System.Windows.Forms.TextBox();
			this.lblSearchIn = new System.Windows.Forms.Label();
			this.cboSearchIn = new System.Windows.Forms.ComboBox();
			this.lblSearchString = new System.Windows.Forms.Label();
			this.txtSearchString = new System.Windows.Forms.TextBox();
			this.editRegexButton = new System.Windows.Forms.Button();
			this.cboShouldExist = new System.Windows.Forms.ComboBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.errorp = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorp)).BeginInit();
			this.SuspendLayout();
			// 
			// lblExceptionName
			// 
			this.lblExceptionName.Location = new System.Drawing.Point(12, 14);
			this.lblExceptionName.Name = "lblExceptionName";
			this.lblExceptionName.Size = new System.Drawing.Size(90, 16);
			this.lblExceptionName.Text = "&Name:";
			// 
			// txtExceptionName
			// 
			this.txtExceptionName.Location = new System.Drawing.Point(104, 12);
			this.txtExceptionName.Name = "txtExceptionName";
			this.txtExceptionName.Size = new System.Drawing.Size(320, 20);
			this.txtExceptionName.TabIndex = 1;
			// 
			// lblSearchIn
			// 
			this.lblSearchIn.Location = new System.Drawing.Point(12, 44);
			this.lblSearchIn.Name = "lblSearchIn";
			this.lblSearchIn.Size = new System.Drawing.Size(90, 16);
			this.lblSearchIn.Text = "Search &in:";
			// 
			// cboSearchIn
			// 
			this.cboSearchIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSearchIn.Location = new System.Drawing.Point(104, 42);
			this.cboSearchIn.Name = "cboSearchIn";
			this.cboSearchIn.Size = new System.Drawing.Size(160, 21);
			this.cboSearchIn.TabIndex = 2;
			// 
			// lblSearchString
			// 
			this.lblSearchString.Location = new System.Drawing.Point(12, 74);
			this.lblSearchString.Name = "lblSearchString";
			this.lblSearchString.Size = new System.Drawing.Size(90, 16);
			this.lblSearchString.Text = "&Search for:";
			// 
			// txtSearchString
			// 
			this.txtSearchString.Font = new System.Drawing.Font("Courier New", 9F);
			this.txtSearchString.Location = new System.Drawing.Point(104, 72);
			this.txtSearchString.Multiline = true;
			this.txtSearchString.Name = "txtSearchString";
			this.txtSearchString.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtSearchString.Size = new System.Drawing.Size(288, 60);
			this.txtSearchString.TabIndex = 3;
			// 
			// editRegexButton
			// 
			this.editRegexButton.Location = new System.Drawing.Point(396, 71);
			this.editRegexButton.Name = "editRegexButton";
			this.editRegexButton.Size = new System.Drawing.Size(28, 23);
			this.editRegexButton.TabIndex = 4;
			this.editRegexButton.Text = "...";
			this.editRegexButton.Click += new System.EventHandler(this.editRegexButton_Click);
			// 
			// cboShouldExist
			// 
			this.cboShouldExist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboShouldExist.Location = new System.Drawing.Point(104, 140);
			this.cboShouldExist.Name = "cboShouldExist";
			this.cboShouldExist.Size = new System.Drawing.Size(160, 21);
			this.cboShouldExist.TabIndex = 5;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(268, 176);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 6;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(349, 176);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "Cancel";
			// 
			// errorp
			// 
			this.errorp.ContainerControl = this;
			// 
			// Form04RulesEditExceptionForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(444, 210);
			this.Controls.Add(this.lblExceptionName);
			this.Controls.Add(this.txtExceptionName);
			this.Controls.Add(this.lblSearchIn);
			this.Controls.Add(this.cboSearchIn);
			this.Controls.Add(this.lblSearchString);
			this.Controls.Add(this.txtSearchString);
			this.Controls.Add(this.editRegexButton);
			this.Controls.Add(this.cboShouldExist);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form04RulesEditExceptionForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.errorp)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Only OK in the wizard replaces the pattern.
		/// </summary>
		private void editRegexButton_Click(object sender, EventArgs e)
		{
			RegularExpressionWizardForm fRegEx = new RegularExpressionWizardForm(txtSearchString.Text);
			fRegEx.ShowInTaskbar = false;
			// Passing this as owner keeps the wizard modal to this dialog. Cancelling the wizard
			// leaves the pattern untouched.
			if (fRegEx.ShowDialog(this) == DialogResult.OK)
			{
				txtSearchString.Text = fRegEx.RegEx;
			}
		}

		/// <summary>
		/// The pattern is compiled the way the exception compiles it when a rule runs.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			bool isValid = true;
			errorp.SetError(txtExceptionName, string.Empty);
			errorp.SetError(txtSearchString, string.Empty);

			// Both checks run before anything returns, so every faulty field gets its mark in one
			// pass.
			if (ExceptionName.Length == 0)
			{
				errorp.SetError(txtExceptionName, "Please enter a name for the exception.");
				isValid = false;
			}
			// Only an empty pattern is refused here; a pattern of only spaces goes on to be parsed
			// as it is.
			if (txtSearchString.Text.Length == 0)
			{
				errorp.SetError(txtSearchString, "Please enter a regular expression.");
				isValid = false;
			}
			else
			{
				try
				{
					// The Regex is built only so that a pattern that does not parse, such as
					// "(abc", throws ArgumentException. The object itself is discarded.
					new Regex(txtSearchString.Text, RegexOptions.ExplicitCapture);
				}
				catch (ArgumentException)
				{
					errorp.SetError(txtSearchString, "The regular expression pattern is invalid.");
					isValid = false;
				}
			}

			if (!isValid)
			{
				MessageBoxHelper.ShowWarning(this, "Please fix all the errors and try again.");
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
