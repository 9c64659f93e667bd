/*
 * Tells which audit project files were added to the solution's Solution Items after the options
 * were saved. SetMessage fills in the count and the bulleted list before the form is shown; one
 * instance is reused.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.HealthAuditor.WindowsUI
{
	/// <summary>
	/// Lists the project files added to the solution.
	/// </summary>
	public class AddProjectFilesForm : BaseForm
	{
		private HeaderBar headerBar1;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.TextBox filesTextBox;
		private System.Windows.Forms.Button btnOK;

		private static AddProjectFilesForm _AddProjectFilesForm;

		public AddProjectFilesForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns the same form on every call, creating it on first access.
		/// </summary>
		public static AddProjectFilesForm GetInstance
		{
			get
			{
				if (_AddProjectFilesForm == null) _AddProjectFilesForm = new AddProjectFilesForm();
				return _AddProjectFilesForm;
			}
		}

		/// <summary>
		/// Shows how many files were added and their list, one " * name" line each.
		/// </summary>
		public void SetMessage(int addedFiles, string projectFiles)
		{
			messageLabel.Text = addedFiles + " file(s) added to the Solution Items of your solution:";
			filesTextBox.Text = projectFiles;
		}

		private void InitializeComponent()
		{
			this.headerBar1 = new HeaderBar();
			this.messageLabel = new System.Windows.Forms.Label();
			this.filesTextBox = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// headerBar1
			// 
			this.headerBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerBar1.Description = "The audit tools' project files are part of your solution now.";
			this.headerBar1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.headerBar1.Name = "headerBar1";
			this.headerBar1.Size = new System.Drawing.Size(424, 100);
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new System.Drawing.Point(16, 112);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(392, 17);
			// 
			// filesTextBox
			// 
			this.filesTextBox.Location = new System.Drawing.Point(16, 136);
			this.filesTextBox.Multiline = true;
			this.filesTextBox.Name = "filesTextBox";
			this.filesTextBox.ReadOnly = true;
			this.filesTextBox.Size = new System.Drawing.Size(392, 72);
			this.filesTextBox.TabStop = false;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(332, 220);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			// 
			// AddProjectFilesForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(424, 256);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.filesTextBox);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.headerBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddProjectFilesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Project Files Added – CYVETO Health Auditor";
			this.ResumeLayout(false);
		}
	}
}
