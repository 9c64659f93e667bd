/*
 * Asks before an audit starts: it shows the solution's projects with the targets ticked for each
 * audit provider, read-only, and offers Start and Cancel. One instance is reused for every audit;
 * the audit reads SingletonDialogResult after ShowDialog and resets it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.Framework.WindowsUI;
using CYVETO.HealthAuditor.Common;

namespace CYVETO.HealthAuditor.WindowsUI
{
	/// <summary>
	/// Confirms the projects to scan before an audit.
	/// </summary>
	public class StartForm : BaseForm
	{
		private HeaderBar headerBar1;
		private ProjectsToScan projectsToScanContent;
		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnCancel;

		private static StartForm _StartForm;
		private Project[] _Projects;

		/// <summary>
		/// Result of the last Start or Cancel on this reused instance.
		/// </summary>
		public DialogResult SingletonDialogResult;

		/// <summary>
		/// The solution's name, shown above the list as the Options window shows it.
		/// </summary>
		public string SolutionName;

		public StartForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns the same form on every call, creating it on first access.
		/// </summary>
		public static StartForm GetInstance
		{
			get
			{
				if (_StartForm == null) _StartForm = new StartForm();
				return _StartForm;
			}
		}

		/// <summary>
		/// The solution's projects, listed afresh each time the form is shown.
		/// </summary>
		public Project[] Projects
		{
			get
			{
				return _Projects;
			}
			set
			{
				_Projects = value;
			}
		}

		private void InitializeComponent()
		{
			this.headerBar1 = new HeaderBar();
			this.projectsToScanContent = new ProjectsToScan();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// headerBar1
			// 
			this.headerBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerBar1.Description = "The following projects will be audited. Click Start to begin.";
			this.headerBar1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.headerBar1.Name = "headerBar1";
			this.headerBar1.Size = new System.Drawing.Size(528, 100);
			// 
			// projectsToScanContent
			// 
			this.projectsToScanContent.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.projectsToScanContent.Location = new System.Drawing.Point(8, 108);
			this.projectsToScanContent.Name = "projectsToScanContent";
			this.projectsToScanContent.ReadOnly = true;
			this.projectsToScanContent.Size = new System.Drawing.Size(512, 288);
			this.projectsToScanContent.TabIndex = 0;
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.btnStart);
			this.buttonPanel.Controls.Add(this.btnCancel);
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(528, 48);
			// 
			// btnStart
			// 
			this.btnStart.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnStart.Location = new System.Drawing.Point(364, 12);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(75, 23);
			this.btnStart.TabIndex = 1;
			this.btnStart.Text = "&Start";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(444, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// StartForm
			// 
			this.AcceptButton = this.btnStart;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(528, 452);
			this.Controls.Add(this.projectsToScanContent);
			this.Controls.Add(this.buttonPanel);
			this.Controls.Add(this.headerBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StartForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Start Audit – CYVETO Health Auditor";
			this.Load += new System.EventHandler(this.StartForm_Load);
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Rebuilds the read-only list from the current projects and the saved scan list.
		/// </summary>
		private void StartForm_Load(object sender, EventArgs e)
		{
			projectsToScanContent.SolutionName = this.SolutionName;
			projectsToScanContent.Projects = this.Projects;
			projectsToScanContent.RefreshProjectsToScanList();
		}

		private void btnStart_Click(object sender, EventArgs e)
		{
			this.SingletonDialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.SingletonDialogResult = DialogResult.Cancel;
		}
	}
}
