/*
 * Tools > Options: where reports are written, whether their style sheets and images are copied
 * next to each report (relative links) or used from the program's Reports folder (fixed links),
 * whether a report opens when a run ends, and whether usage information is sent. The dialog shows
 * the current settings when it loads; OK writes them back and saves the user settings, Cancel
 * leaves them as they were.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Common;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.CodeAuditor.WindowsUI
{
	public class OptionsForm : CYVETO.Framework.WindowsUI.BaseForm
	{
		private System.Windows.Forms.GroupBox grpReports;
		private System.Windows.Forms.Label lblReportFolder;
		private System.Windows.Forms.TextBox txtReportFolder;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.RadioButton rdoRelative;
		private System.Windows.Forms.RadioButton rdoFixed;
		private System.Windows.Forms.CheckBox chkAutoOpenReport;
		private System.Windows.Forms.CheckBox chkLogUsage;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		/// <summary>
		/// Marks the folder box when OK finds no full path; OK clears the mark once the path
		/// passes.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorp;
		private System.ComponentModel.IContainer components;

		public OptionsForm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpReports = new System.Windows.Forms.GroupBox();
			this.lblReportFolder = new System.Windows.Forms.Label();
			this.txtReportFolder = new System.Windows.Forms.TextBox();
			this.browseButton = new System.Windows.Forms.Button();
			this.rdoRelative = new System.Windows.Forms.RadioButton();
			this.rdoFixed = new System.Windows.Forms.RadioButton();
			this.chkAutoOpenReport = new System.Windows.Forms.CheckBox();
			this.chkLogUsage = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.errorp = new System.Windows.Forms.ErrorProvider(this.components);
			this.grpReports.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorp)).BeginInit();
			this.SuspendLayout();
			// 
			// grpReports
			// 
			this.grpReports.Controls.Add(this.lblReportFolder);
			this.grpReports.Controls.Add(this.txtReportFolder);
			this.grpReports.Controls.Add(this.browseButton);
			this.grpReports.Controls.Add(this.rdoRelative);
			this.grpReports.Controls.Add(this.rdoFixed);
			this.grpReports.Controls.Add(this.chkAutoOpenReport);
			this.grpReports.Location = new System.Drawing.Point(12, 10);
			this.grpReports.Name = "grpReports";
			this.grpReports.Size = new System.Drawing.Size(420, 150);
			this.grpReports.TabIndex = 0;
			this.grpReports.TabStop = false;
			this.grpReports.Text = "Reports";
			// 
			// lblReportFolder
			// 
			this.lblReportFolder.Location = new System.Drawing.Point(10, 22);
			this.lblReportFolder.Name = "lblReportFolder";
			this.lblReportFolder.Size = new System.Drawing.Size(300, 16);
			this.lblReportFolder.Text = "&Folder the reports are written to:";
			// 
			// txtReportFolder
			// 
			this.txtReportFolder.Location = new System.Drawing.Point(10, 40);
			this.txtReportFolder.Name = "txtReportFolder";
			this.txtReportFolder.Size = new System.Drawing.Size(360, 20);
			this.txtReportFolder.TabIndex = 1;
			// 
			// browseButton
			// 
			this.browseButton.Location = new System.Drawing.Point(376, 39);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size(28, 23);
			this.browseButton.TabIndex = 2;
			this.browseButton.Text = "...";
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// rdoRelative
			// 
			this.rdoRelative.Location = new System.Drawing.Point(10, 70);
			this.rdoRelative.Name = "rdoRelative";
			this.rdoRelative.Size = new System.Drawing.Size(400, 20);
			this.rdoRelative.TabIndex = 3;
			this.rdoRelative.Text = "Copy the style sheets and images next to each report";
			// 
			// rdoFixed
			// 
			this.rdoFixed.Location = new System.Drawing.Point(10, 92);
			this.rdoFixed.Name = "rdoFixed";
			this.rdoFixed.Size = new System.Drawing.Size(400, 20);
			this.rdoFixed.TabIndex = 4;
			this.rdoFixed.Text = "Use the style sheets and images in the program\'s Reports folder";
			// 
			// chkAutoOpenReport
			// 
			this.chkAutoOpenReport.Location = new System.Drawing.Point(10, 120);
			this.chkAutoOpenReport.Name = "chkAutoOpenReport";
			this.chkAutoOpenReport.Size = new System.Drawing.Size(400, 20);
			this.chkAutoOpenReport.TabIndex = 5;
			this.chkAutoOpenReport.Text = "&Open the report when a scan has finished";
			// 
			// chkLogUsage
			// 
			this.chkLogUsage.Location = new System.Drawing.Point(22, 168);
			this.chkLogUsage.Name = "chkLogUsage";
			this.chkLogUsage.Size = new System.Drawing.Size(400, 20);
			this.chkLogUsage.TabIndex = 6;
			this.chkLogUsage.Text = "&Send information to CYVETO for product improvement";
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(276, 200);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 7;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(357, 200);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 8;
			this.cancelButton.Text = "Cancel";
			// 
			// errorp
			// 
			this.errorp.ContainerControl = this;
			// 
			// OptionsForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(444, 234);
			this.Controls.Add(this.grpReports);
			this.Controls.Add(this.chkLogUsage);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.Load += new System.EventHandler(this.OptionsForm_Load);
			this.grpReports.ResumeLayout(false);
			this.grpReports.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorp)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void OptionsForm_Load(object sender, EventArgs e)
		{
			this.Text = "Options - " + Application.ProductName + " " + CodeAuditorApplication.GetVersionString();
			txtReportFolder.Text = Settings.Default.ReportOutputFolder;
			// Both buttons follow ReportPathType; a value that is neither Relative nor Fixed
			// leaves both unchecked, and OK then saves Relative.
			rdoRelative.Checked = Settings.Default.ReportPathType == LocationType.Relative;
			rdoFixed.Checked = Settings.Default.ReportPathType == LocationType.Fixed;
			chkAutoOpenReport.Checked = Settings.Default.ShouldAutoOpenReport;
			// Usage logging is kept in CodeAuditorConfiguration, not in Settings.Default, so OK
			// writes it separately after the settings are saved.
			chkLogUsage.Checked = CodeAuditorConfiguration.Instance.IsLogUsage;
		}

		private void browseButton_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				// Only a folder that exists is preselected; otherwise the dialog opens at its own
				// starting place.
				if (Directory.Exists(txtReportFolder.Text))
				{
					dialog.SelectedPath = txtReportFolder.Text;
				}
				// Cancelling the folder browser leaves the typed text unchanged.
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					txtReportFolder.Text = dialog.SelectedPath;
				}
			}
		}

		/// <summary>
		/// The report folder must be a full path; a missing folder is created after asking.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			// Trimmed first, so surrounding spaces are neither checked nor saved.
			string folder = txtReportFolder.Text.Trim();
			// A rooted path such as C:\Reports passes; a relative one such as Reports\Out or an
			// empty box is refused and the dialog stays open.
			if (folder.Length == 0 || !System.IO.Path.IsPathRooted(folder))
			{
				errorp.SetError(txtReportFolder, "Please enter the full path of a folder.");
				return;
			}
			if (!Directory.Exists(folder))
			{
				// Answering No returns with nothing saved and the dialog still open.
				if (MessageBoxHelper.ShowQuestion(this, "The folder does not exist, do you want to create it?", MessageBoxButtons.YesNo) != DialogResult.Yes)
				{
					return;
				}
				Directory.CreateDirectory(folder);
			}
			// Clears a mark left by an earlier refused attempt.
			errorp.SetError(txtReportFolder, string.Empty);

			Settings.Default.ReportOutputFolder = folder;
			// Relative is saved unless Fixed is checked.
			Settings.Default.ReportPathType = rdoFixed.Checked ? LocationType.Fixed : LocationType.Relative;
			Settings.Default.ShouldAutoOpenReport = chkAutoOpenReport.Checked;
			Settings.Default.Save();
			CodeAuditorConfiguration.Instance.IsLogUsage = chkLogUsage.Checked;

			// Setting DialogResult to OK tells the caller of ShowDialog that the settings changed;
			// the Cancel button closes with Cancel and writes nothing.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
