/*
 * Dialog that adds a job or edits the current one: its name, notes, whether the notes are shown
 * before the job runs, the maximum number of errors before a run stops, and the project type,
 * language and version that decide which rules are offered to the job. The caller seeds and reads
 * the properties; project type, language and version travel as the ints of their enums, and the
 * combos list the enums in value order so a position is a value. Language and version apply only
 * to the first five project types and are otherwise reset to their first entry. OK checks that the
 * name is not empty and is not used by another job.
 */
using System;
using System.Windows.Forms;
using CYVETO.CodeAuditor.Business;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.CodeAuditor.WindowsUI
{
	public class Form02SelectJobAddEditJobForm : CYVETO.Framework.WindowsUI.BaseForm
	{
		private System.Windows.Forms.Label lblJobName;
		private System.Windows.Forms.TextBox txtJobName;
		private System.Windows.Forms.Label lblNotes;
		private System.Windows.Forms.TextBox txtNotes;
		private System.Windows.Forms.CheckBox chkShowNote;
		private System.Windows.Forms.Label lblMaximumErrors;
		private System.Windows.Forms.NumericUpDown numMaximumErrors;
		private System.Windows.Forms.GroupBox grpProject;
		private System.Windows.Forms.Label lblProjectType;
		private System.Windows.Forms.ComboBox cboProjectType;
		private System.Windows.Forms.Label lblProjectLanguage;
		private System.Windows.Forms.ComboBox cboProjectLanguage;
		private System.Windows.Forms.Label lblProjectVersion;
		private System.Windows.Forms.ComboBox cboProjectVersion;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.ErrorProvider errorp;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Read by the Load handler for the title and by validateJobName to pick the name check, so
		/// the caller sets it before showing the dialog.
		/// </summary>
		private bool m_isEdit = false;

		public Form02SelectJobAddEditJobForm()
		{
			InitializeComponent();
			cboProjectType.DataSource = DisplayConverter.Convert<CYVETO.CodeAuditor.Business.ProjectType>();
			cboProjectType.ValueMember = "Value";
			cboProjectType.DisplayMember = "DisplayName";
			cboProjectLanguage.DataSource = DisplayConverter.Convert<CYVETO.CodeAuditor.Business.ProjectLanguage>();
			cboProjectLanguage.ValueMember = "Value";
			cboProjectLanguage.DisplayMember = "DisplayName";
			cboProjectVersion.DataSource = DisplayConverter.Convert<CYVETO.CodeAuditor.Business.ProjectVersion>();
			cboProjectVersion.ValueMember = "Value";
			cboProjectVersion.DisplayMember = "DisplayName";
			// A new job starts at 200; when editing, the caller replaces this through
			// MaximumErrors.
			numMaximumErrors.Value = 200;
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
		/// True when the dialog edits the current job, false when it adds a job.
		/// </summary>
		public bool IsEdit
		{
			get { return m_isEdit; }
			set { m_isEdit = value; }
		}

		public string JobName
		{
			// The name is trimmed on every read, so "  Build " is checked and returned as "Build"
			// while the box still shows the spaces.
			get { return txtJobName.Text.Trim(); }
			set { txtJobName.Text = value; }
		}

		public string JobNotes
		{
			get { return txtNotes.Text; }
			set { txtNotes.Text = value; }
		}

		public bool isShowNote
		{
			get { return chkShowNote.Checked; }
			set { chkShowNote.Checked = value; }
		}

		/// <summary>
		/// Errors matched before a run stops; 0 means no limit.
		/// </summary>
		public int MaximumErrors
		{
			get { return (int)numMaximumErrors.Value; }
			// NumericUpDown throws when Value falls outside Minimum and Maximum, so the value is
			// clamped first: with the designer limits of 0 and 1000000, -5 becomes 0 and 2000000
			// becomes 1000000.
			set { numMaximumErrors.Value = Math.Max(numMaximumErrors.Minimum, Math.Min(numMaximumErrors.Maximum, value)); }
		}

		public int ProjectType
		{
			// The index is the enum value; nothing selected reads as -1, and setting an index
			// outside the list throws.
			get { return cboProjectType.SelectedIndex; }
			set { cboProjectType.SelectedIndex = value; }
		}

		public int ProjectLanguage
		{
			get { return cboProjectLanguage.SelectedIndex; }
			set { cboProjectLanguage.SelectedIndex = value; }
		}

		public int ProjectVersion
		{
			get { return cboProjectVersion.SelectedIndex; }
			set { cboProjectVersion.SelectedIndex = value; }
		}

		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblJobName = new System.Windows.Forms.Label();
			this.txtJobName = new System.Windows.Forms.TextBox();
			this.lblNotes = new System.Windows.Forms.Label();
			this.txtNotes = new System.Windows.Forms.TextBox();
			this.chkShowNote = new System.Windows.Forms.CheckBox();
			this.lblMaximumErrors = new System.Windows.Forms.Label();
			this.numMaximumErrors = new System.Windows.Forms.NumericUpDown();
			this.grpProject = new System.Windows.Forms.GroupBox();
			this.lblProjectType = new System.Windows.Forms.Label();
			this.cboProjectType = new System.Windows.Forms.ComboBox();
			this.lblProjectLanguage = new System.Windows.Forms.Label();
			this.cboProjectLanguage = new System.Windows.Forms.ComboBox();
			this.lblProjectVersion = new System.Windows.Forms.Label();
			this.cboProjectVersion = new System.Windows.Forms.ComboBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.errorp = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.numMaximumErrors)).BeginInit();
			this.grpProject.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorp)).BeginInit();
			this.SuspendLayout();
			// 
			// lblJobName
			// 
			this.lblJobName.Location = new System.Drawing.Point(12, 12);
			this.lblJobName.Name = "lblJobName";
			this.lblJobName.Size = new System.Drawing.Size(100, 16);
			this.lblJobName.Text = "Job &name:";
			// 
			// txtJobName
			// 
			this.txtJobName.Location = new System.Drawing.Point(120, 10);
			this.txtJobName.MaxLength = 100;
			this.txtJobName.Name = "txtJobName";
			this.txtJobName.Size = new System.Drawing.Size(300, 20);
			this.txtJobName.TabIndex = 1;
			// 
			// lblNotes
			// 
			this.lblNotes.Location = new System.Drawing.Point(12, 40);
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.Size = new System.Drawing.Size(100, 16);
			this.lblNotes.Text = "N&otes:";
			// 
			// txtNotes
			// 
			this.txtNotes.AcceptsReturn = true;
			this.txtNotes.Location = new System.Drawing.Point(120, 38);
			this.txtNotes.Multiline = true;
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtNotes.Size = new System.Drawing.Size(300, 72);
			this.txtNotes.TabIndex = 2;
			// 
			// chkShowNote
			// 
			this.chkShowNote.Location = new System.Drawing.Point(120, 114);
			this.chkShowNote.Name = "chkShowNote";
			this.chkShowNote.Size = new System.Drawing.Size(300, 20);
			this.chkShowNote.TabIndex = 3;
			this.chkShowNote.Text = "&Show the notes before the job is run";
			// 
			// lblMaximumErrors
			// 
			this.lblMaximumErrors.Location = new System.Drawing.Point(12, 142);
			this.lblMaximumErrors.Name = "lblMaximumErrors";
			this.lblMaximumErrors.Size = new System.Drawing.Size(104, 16);
			this.lblMaximumErrors.Text = "&Maximum errors:";
			// 
			// numMaximumErrors
			// 
			this.numMaximumErrors.Location = new System.Drawing.Point(120, 140);
			this.numMaximumErrors.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
			this.numMaximumErrors.Name = "numMaximumErrors";
			this.numMaximumErrors.Size = new System.Drawing.Size(80, 20);
			this.numMaximumErrors.TabIndex = 4;
			// 
			// grpProject
			// 
			this.grpProject.Controls.Add(this.lblProjectType);
			this.grpProject.Controls.Add(this.cboProjectType);
			this.grpProject.Controls.Add(this.lblProjectLanguage);
			this.grpProject.Controls.Add(this.cboProjectLanguage);
			this.grpProject.Controls.Add(this.lblProjectVersion);
			this.grpProject.Controls.Add(this.cboProjectVersion);
			this.grpProject.Location = new System.Drawing.Point(12, 170);
			this.grpProject.Name = "grpProject";
			this.grpProject.Size = new System.Drawing.Size(408, 104);
			this.grpProject.TabIndex = 5;
			this.grpProject.TabStop = false;
			this.grpProject.Text = "Project (decides which rules are offered to the job)";
			// 
			// lblProjectType
			// 
			this.lblProjectType.Location = new System.Drawing.Point(8, 22);
			this.lblProjectType.Name = "lblProjectType";
			this.lblProjectType.Size = new System.Drawing.Size(96, 16);
			this.lblProjectType.Text = "Project &type:";
			// 
			// cboProjectType
			// 
			this.cboProjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProjectType.Location = new System.Drawing.Point(108, 20);
			this.cboProjectType.Name = "cboProjectType";
			this.cboProjectType.Size = new System.Drawing.Size(290, 21);
			this.cboProjectType.TabIndex = 0;
			this.cboProjectType.SelectedIndexChanged += new System.EventHandler(this.cboProjectType_SelectedIndexChanged);
			// 
			// lblProjectLanguage
			// 
			this.lblProjectLanguage.Location = new System.Drawing.Point(8, 50);
			this.lblProjectLanguage.Name = "lblProjectLanguage";
			this.lblProjectLanguage.Size = new System.Drawing.Size(96, 16);
			this.lblProjectLanguage.Text = "&Language:";
			// 
			// cboProjectLanguage
			// 
			this.cboProjectLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProjectLanguage.Location = new System.Drawing.Point(108, 48);
			this.cboProjectLanguage.Name = "cboProjectLanguage";
			this.cboProjectLanguage.Size = new System.Drawing.Size(290, 21);
			this.cboProjectLanguage.TabIndex = 1;
			// 
			// lblProjectVersion
			// 
			this.lblProjectVersion.Location = new System.Drawing.Point(8, 78);
			this.lblProjectVersion.Name = "lblProjectVersion";
			this.lblProjectVersion.Size = new System.Drawing.Size(96, 16);
			this.lblProjectVersion.Text = "&Version:";
			// 
			// cboProjectVersion
			// 
			this.cboProjectVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProjectVersion.Location = new System.Drawing.Point(108, 76);
			this.cboProjectVersion.Name = "cboProjectVersion";
			this.cboProjectVersion.Size = new System.Drawing.Size(290, 21);
			this.cboProjectVersion.TabIndex = 2;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(264, 286);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 6;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(345, 286);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "Cancel";
			// 
			// errorp
			// 
			this.errorp.ContainerControl = this;
			// 
			// Form02SelectJobAddEditJobForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(436, 320);
			this.Controls.Add(this.lblJobName);
			this.Controls.Add(this.txtJobName);
			this.Controls.Add(this.lblNotes);
			this.Controls.Add(this.txtNotes);
			this.Controls.Add(this.chkShowNote);
			this.Controls.Add(this.lblMaximumErrors);
			this.Controls.Add(this.numMaximumErrors);
			this.Controls.Add(this.grpProject);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form02SelectJobAddEditJobForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Job";
			this.Load += new System.EventHandler(this.Form02SelectJobAddEditJobForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.numMaximumErrors)).EndInit();
			this.grpProject.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorp)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void Form02SelectJobAddEditJobForm_Load(object sender, EventArgs e)
		{
			// The title names the mode, then the product and its version.
			this.Text = (m_isEdit ? "Edit Job" : "Add Job") + " - " + Application.ProductName + " " + CodeAuditorApplication.GetVersionString();
			// Runs the type handler once more with the seeded type, so the enabled state matches
			// it and a language or version seeded for a later type is reset before the dialog
			// appears.
			cboProjectType_SelectedIndexChanged(null, null);
			// Selecting the whole name lets typing replace it.
			txtJobName.SelectAll();
			txtJobName.Focus();
		}

		/// <summary>
		/// Language and version apply only to the first five project types (All to the ASP.NET
		/// upgrade); for the others they are set back to All and disabled.
		/// </summary>
		private void cboProjectType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A selected index of -1 also passes this test, so both combos stay enabled.
			bool takesLanguage = cboProjectType.SelectedIndex <= (int)CYVETO.CodeAuditor.Business.ProjectType.ASPNetUpgrade;
			cboProjectLanguage.Enabled = takesLanguage;
			cboProjectVersion.Enabled = takesLanguage;
			if (!takesLanguage)
			{
				// Index 0 must exist, so each enum needs at least one entry.
				cboProjectLanguage.SelectedIndex = 0;
				cboProjectVersion.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The name must not be empty and no other job may have it; an edited job keeps its own
		/// name without a clash.
		/// </summary>
		private bool validateJobName()
		{
			string message = null;
			if (this.JobName.Length == 0)
			{
				message = "Job name can not be empty.";
			}
			else if (m_isEdit)
			{
				try
				{
					// Only an ArgumentException is turned into a message; any other exception from
					// the check leaves the handler.
					Job.CheckJobName(Job.GetCurrentJob(), this.JobName);
				}
				catch (ArgumentException ex)
				{
					message = ex.Message;
				}
			}
			else
			{
				// The comparison uses ==, so it is exact and case-sensitive: "Build" and "build"
				// can both exist.
				foreach (Job j in JobCollection.GetJobList())
				{
					if (j.JobName == this.JobName)
					{
						message = "Job name has to be unique.";
						break;
					}
				}
			}

			// An empty string clears the error icon, so a later valid attempt removes an earlier
			// mark.
			errorp.SetError(txtJobName, message == null ? string.Empty : message);
			if (message != null)
			{
				MessageBoxHelper.ShowWarning(this, message);
				txtJobName.Focus();
				return false;
			}
			return true;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (!validateJobName())
			{
				return;
			}
			// okButton has no DialogResult of its own, so the dialog stays open after a failed
			// check; AcceptButton sends Enter through this same validation.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
