/*
 * Wizard page with the figures of the current job's last run: files scanned, rules run, rules and
 * files that failed, errors found and replaced, and the time taken, with the folder the report was
 * written to. The figures are read again each time the page becomes visible; a job that has not
 * run in this session says so. View Report opens the job's standard report in the browser.
 */
using System;
using System.Windows.Forms;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Common;

namespace CYVETO.CodeAuditor.WindowsUI
{
	public class Form08ResultsForm : BaseForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblResultTitle;
		private System.Windows.Forms.ListView resultsListView;
		private System.Windows.Forms.ColumnHeader figureColumnHeader;
		private System.Windows.Forms.ColumnHeader valueColumnHeader;
		private System.Windows.Forms.Label lblReportFolder;
		private System.Windows.Forms.Button btnViewReport;

		/// <summary>
		/// The one instance GetForm08ResultsForm hands out; the page and its list are reused on
		/// every visit, not rebuilt.
		/// </summary>
		private static Form08ResultsForm this_form;

		/// <summary>
		/// Creates the form on first access and returns the same instance afterwards.
		/// </summary>
		public static Form08ResultsForm GetForm08ResultsForm
		{
			get
			{
				if (this_form == null)
				{
					this_form = new Form08ResultsForm();
				}
				return this_form;
			}
		}

		private Form08ResultsForm()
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
			this.lblResultTitle = new System.Windows.Forms.Label();
			this.resultsListView = new System.Windows.Forms.ListView();
			this.figureColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.valueColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.lblReportFolder = new System.Windows.Forms.Label();
			this.btnViewReport = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(278, 354);
			// 
			// BaseCodeAuditorHeaderBar
			// 
			this.BaseCodeAuditorHeaderBar.BackColor = System.Drawing.Color.White;
			this.BaseCodeAuditorHeaderBar.Description = "What the last scan of this job found.\nThe report holds every file and line.";
			this.BaseCodeAuditorHeaderBar.HeaderStyle = CYVETO.CodeAuditor.WindowsUI.CodeAuditorHeaderBar.Style.SmallHeader;
			this.BaseCodeAuditorHeaderBar.Title = "Results";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 341);
			// 
			// lblResultTitle
			// 
			this.lblResultTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblResultTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblResultTitle.Location = new System.Drawing.Point(24, 106);
			this.lblResultTitle.Name = "lblResultTitle";
			this.lblResultTitle.Size = new System.Drawing.Size(496, 16);
			this.lblResultTitle.TabIndex = 0;
			// 
			// resultsListView
			// 
			this.resultsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.figureColumnHeader,
			this.valueColumnHeader});
			this.resultsListView.FullRowSelect = true;
			this.resultsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.resultsListView.Location = new System.Drawing.Point(24, 126);
			this.resultsListView.Name = "resultsListView";
			this.resultsListView.Size = new System.Drawing.Size(392, 172);
			this.resultsListView.TabIndex = 1;
			this.resultsListView.View = System.Windows.Forms.View.Details;
			// 
			// figureColumnHeader
			// 
			this.figureColumnHeader.Text = "";
			this.figureColumnHeader.Width = 200;
			// 
			// valueColumnHeader
			// 
			this.valueColumnHeader.Text = "";
			this.valueColumnHeader.Width = 170;
			// 
			// lblReportFolder
			// 
			this.lblReportFolder.AutoEllipsis = true;
			this.lblReportFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblReportFolder.Location = new System.Drawing.Point(24, 304);
			this.lblReportFolder.Name = "lblReportFolder";
			this.lblReportFolder.Size = new System.Drawing.Size(496, 30);
			this.lblReportFolder.TabIndex = 2;
			// 
			// btnViewReport
			// 
			this.btnViewReport.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnViewReport.Location = new System.Drawing.Point(424, 126);
			this.btnViewReport.Name = "btnViewReport";
			this.btnViewReport.Size = new System.Drawing.Size(96, 23);
			this.btnViewReport.TabIndex = 3;
			this.btnViewReport.Text = "&View Report";
			this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
			// 
			// Form08ResultsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(544, 389);
			this.Controls.Add(this.btnViewReport);
			this.Controls.Add(this.lblReportFolder);
			this.Controls.Add(this.resultsListView);
			this.Controls.Add(this.lblResultTitle);
			this.Name = "Form08ResultsForm";
			this.VisibleChanged += new System.EventHandler(this.Form08ResultsForm_VisibleChanged);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.BaseCodeAuditorHeaderBar, 0);
			this.Controls.SetChildIndex(this.lblResultTitle, 0);
			this.Controls.SetChildIndex(this.resultsListView, 0);
			this.Controls.SetChildIndex(this.lblReportFolder, 0);
			this.Controls.SetChildIndex(this.btnViewReport, 0);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Navigation

		protected override void OnBack()
		{
			Form07StartProcessForm form = Form07StartProcessForm.GetForm07StartProcessForm;
			DisplayForm(form);
		}

		protected override void OnNext()
		{
			Form09FinishedForm form = Form09FinishedForm.GetForm09FinishedForm;
			DisplayForm(form);
		}

		#endregion

		/// <summary>
		/// Fires both when the page is shown and when it is hidden; only the showing refills the
		/// page, so a job run again since the last visit shows its new figures.
		/// </summary>
		private void Form08ResultsForm_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.Visible)
			{
				return;
			}
			IsViewReportEnabled = true;
			// The same instance is reused, so without clearing, each visit would add another set
			// of rows under the last one.
			resultsListView.Items.Clear();

			Job job = Job.GetCurrentJob();
			// No current job and a job with no LastResult both end in the not-scanned message with
			// an empty folder line.
			JobResult result = job == null ? null : job.LastResult;
			if (result == null)
			{
				lblResultTitle.Text = "This job has not been scanned in this session.";
				lblReportFolder.Text = string.Empty;
				return;
			}

			JobResultStatistics stats = result.Statistics;
			lblResultTitle.Text = string.Format("{0} - scanned {1}", job.JobName, stats.StartTime);
			addFigure("Files scanned", string.Format("{0} of {1}", stats.FilesProcessed, stats.FileCount));
			addFigure("Files that failed", stats.FailedFiles.ToString());
			addFigure("Files ignored", stats.IgnoredFiles.ToString());
			addFigure("Rules run", string.Format("{0} of {1}", stats.ExecutedRules, stats.RuleCount));
			// Passed is derived, not stored: with 12 rules executed and 3 failed it shows 9.
			addFigure("Rules passed", (stats.ExecutedRules - stats.FailedRules).ToString());
			addFigure("Rules failed", stats.FailedRules.ToString());
			addFigure("Errors found", stats.ErrorsMatched.ToString());
			addFigure("Errors replaced", stats.ErrorsReplaced.ToString());
			// Rebuilding the TimeSpan from whole days, hours, minutes and seconds drops anything
			// below a second, so 1 minute 5.437 seconds shows as 00:01:05.
			addFigure("Time taken", new TimeSpan(stats.TimeTaken.Days, stats.TimeTaken.Hours, stats.TimeTaken.Minutes, stats.TimeTaken.Seconds).ToString());
			// The folder comes from the current settings when the page is shown, not from the
			// result.
			lblReportFolder.Text = "The report is in " + Settings.Default.ReportOutputFolder;
		}

		/// <summary>
		/// The figure name fills the first column and the value the second; rows appear in the
		/// order of the calls.
		/// </summary>
		private void addFigure(string figure, string value)
		{
			ListViewItem item = resultsListView.Items.Add(figure);
			item.SubItems.Add(value);
		}

		private void btnViewReport_Click(object sender, EventArgs e)
		{
			OpenReport();
		}
	}
}
