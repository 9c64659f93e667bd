/*
 * Wizard page that runs the current job. Each time it becomes visible it sums up what will run.
 * Start runs the job through a JobWorker on a background thread and shows its progress; Stop asks
 * the job to end. Replacements that rules propose come back to this form's thread: when replacing
 * is switched on, ReplaceController asks about each one through its ReplaceForm (Stop there ends
 * the run), otherwise they are declined and the matches are only reported. A finished run writes
 * the standard report, e-mails it when the job's settings ask for that, opens it when the options
 * say so, and moves on to the results page. Skip goes to the results page without a run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Rules;
using CYVETO.CodeAuditor.Common;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.CodeAuditor.WindowsUI
{
	public class Form07StartProcessForm : BaseForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblSummary;
		private System.Windows.Forms.CheckBox chkReplace;
		private System.Windows.Forms.CheckBox chkBackup;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnSkip;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label lblProgress;
		private System.Windows.Forms.Label lblTrial;
		private System.ComponentModel.BackgroundWorker runWorker;

		/// <summary>
		/// The worker of the run in progress, null between runs.
		/// </summary>
		private JobWorker jobWorker;
		private ReplaceController replaceController;

		private static Form07StartProcessForm this_form;

		/// <summary>
		/// Creates the form on first access and returns the same instance afterwards.
		/// </summary>
		public static Form07StartProcessForm GetForm07StartProcessForm
		{
			get
			{
				if (this_form == null)
				{
					this_form = new Form07StartProcessForm();
				}
				return this_form;
			}
		}

		private Form07StartProcessForm()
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
			this.lblSummary = new System.Windows.Forms.Label();
			this.chkReplace = new System.Windows.Forms.CheckBox();
			this.chkBackup = new System.Windows.Forms.CheckBox();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnSkip = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.lblProgress = new System.Windows.Forms.Label();
			this.lblTrial = new System.Windows.Forms.Label();
			this.runWorker = new System.ComponentModel.BackgroundWorker();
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
			this.BaseCodeAuditorHeaderBar.Description = "Click Start to scan the files of this job with its rules.\nThe report is written when the scan has finished.";
			this.BaseCodeAuditorHeaderBar.HeaderStyle = CYVETO.CodeAuditor.WindowsUI.CodeAuditorHeaderBar.Style.SmallHeader;
			this.BaseCodeAuditorHeaderBar.Title = "Start Process";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 341);
			// 
			// lblSummary
			// 
			this.lblSummary.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSummary.Location = new System.Drawing.Point(24, 106);
			this.lblSummary.Name = "lblSummary";
			this.lblSummary.Size = new System.Drawing.Size(496, 70);
			this.lblSummary.TabIndex = 0;
			// 
			// chkReplace
			// 
			this.chkReplace.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkReplace.Location = new System.Drawing.Point(24, 178);
			this.chkReplace.Name = "chkReplace";
			this.chkReplace.Size = new System.Drawing.Size(496, 20);
			this.chkReplace.TabIndex = 1;
			this.chkReplace.Text = "&Replace what rules that replace have found (asks about each replacement)";
			this.chkReplace.CheckedChanged += new System.EventHandler(this.chkReplace_CheckedChanged);
			// 
			// chkBackup
			// 
			this.chkBackup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkBackup.Location = new System.Drawing.Point(40, 198);
			this.chkBackup.Name = "chkBackup";
			this.chkBackup.Size = new System.Drawing.Size(480, 20);
			this.chkBackup.TabIndex = 2;
			this.chkBackup.Text = "&Keep a copy of each file before it is changed (.TorteRia_backup)";
			// 
			// btnStart
			// 
			this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnStart.Location = new System.Drawing.Point(24, 226);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(75, 23);
			this.btnStart.TabIndex = 3;
			this.btnStart.Text = "&Start";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnStop
			// 
			this.btnStop.Enabled = false;
			this.btnStop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnStop.Location = new System.Drawing.Point(104, 226);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(75, 23);
			this.btnStop.TabIndex = 4;
			this.btnStop.Text = "S&top";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// btnSkip
			// 
			this.btnSkip.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSkip.Location = new System.Drawing.Point(445, 226);
			this.btnSkip.Name = "btnSkip";
			this.btnSkip.Size = new System.Drawing.Size(75, 23);
			this.btnSkip.TabIndex = 5;
			this.btnSkip.Text = "S&kip";
			this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(24, 256);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(496, 18);
			this.progressBar.TabIndex = 6;
			// 
			// lblProgress
			// 
			this.lblProgress.AutoEllipsis = true;
			this.lblProgress.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblProgress.Location = new System.Drawing.Point(24, 278);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(496, 32);
			this.lblProgress.TabIndex = 7;
			// 
			// lblTrial
			// 
			this.lblTrial.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTrial.ForeColor = System.Drawing.Color.Red;
			this.lblTrial.Location = new System.Drawing.Point(24, 314);
			this.lblTrial.Name = "lblTrial";
			this.lblTrial.Size = new System.Drawing.Size(496, 16);
			this.lblTrial.TabIndex = 8;
			this.lblTrial.Text = "This free edition of Code Auditor scans the first 70% of the files of a job.";
			this.lblTrial.Visible = false;
			// 
			// runWorker
			// 
			this.runWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.runWorker_DoWork);
			this.runWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.runWorker_RunWorkerCompleted);
			// 
			// Form07StartProcessForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(544, 389);
			this.Controls.Add(this.lblTrial);
			this.Controls.Add(this.lblProgress);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.btnSkip);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.chkBackup);
			this.Controls.Add(this.chkReplace);
			this.Controls.Add(this.lblSummary);
			this.Name = "Form07StartProcessForm";
			this.VisibleChanged += new System.EventHandler(this.Form07StartProcessForm_VisibleChanged);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.BaseCodeAuditorHeaderBar, 0);
			this.Controls.SetChildIndex(this.lblSummary, 0);
			this.Controls.SetChildIndex(this.chkReplace, 0);
			this.Controls.SetChildIndex(this.chkBackup, 0);
			this.Controls.SetChildIndex(this.btnStart, 0);
			this.Controls.SetChildIndex(this.btnStop, 0);
			this.Controls.SetChildIndex(this.btnSkip, 0);
			this.Controls.SetChildIndex(this.progressBar, 0);
			this.Controls.SetChildIndex(this.lblProgress, 0);
			this.Controls.SetChildIndex(this.lblTrial, 0);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Navigation

		protected override void OnBack()
		{
			Form06CommandLineForm form = Form06CommandLineForm.GetForm06CommandLineForm;
			DisplayForm(form);
		}

		protected override void OnNext()
		{
			btnStart_Click(this, EventArgs.Empty);
		}

		private void btnSkip_Click(object sender, EventArgs e)
		{
			Form08ResultsForm form = Form08ResultsForm.GetForm08ResultsForm;
			DisplayForm(form);
		}

		/// <summary>
		/// While a run is in progress, leaving is refused; the run has to be stopped first.
		/// </summary>
		protected override void OnCancel()
		{
			if (runWorker.IsBusy)
			{
				MessageBoxHelper.ShowWarning(this, "Please stop the scan first.");
				return;
			}
			base.OnCancel();
		}

		#endregion

		#region Summary

		private void Form07StartProcessForm_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.Visible || runWorker.IsBusy)
			{
				return;
			}

			Job job = Job.GetCurrentJob();
			if (job == null)
			{
				return;
			}

			int enabledPaths = 0;
			foreach (CYVETO.CodeAuditor.Business.Path path in job.Paths)
			{
				if (path.Enabled) enabledPaths++;
			}
			int enabledRules = 0;
			foreach (JobRule jobRule in job.JobRules)
			{
				if (jobRule.IsEnabled) enabledRules++;
			}

			lblSummary.Text = string.Format("Job: {0}{5}Paths to scan: {1} of {2}{5}Rules to apply: {3} of {4}{5}Report folder: {6}{5}E-mail the report: {7}",
				job.JobName, enabledPaths, job.Paths.Count, enabledRules, job.JobRules.Count, Environment.NewLine,
				Settings.Default.ReportOutputFolder, CodeAuditorConfiguration.Instance.ShouldSendEmail ? "Yes" : "No");
			chkReplace.Checked = CodeAuditorApplication.Instance.IsReplaceEnabled;
			chkBackup.Checked = job.IsBackUpEnabled;
			chkBackup.Enabled = chkReplace.Checked;
			lblTrial.Visible = !CodeAuditorApplication.Instance.IsRegistered;
			progressBar.Value = 0;
			lblProgress.Text = string.Empty;
			IsViewReportEnabled = true;
		}

		private void chkReplace_CheckedChanged(object sender, EventArgs e)
		{
			CodeAuditorApplication.Instance.IsReplaceEnabled = chkReplace.Checked;
			chkBackup.Enabled = chkReplace.Checked;
		}

		#endregion

		#region Run

		/// <summary>
		/// Starts the current job on the background worker; the page's controls stay disabled until
		/// the run has ended.
		/// </summary>
		private void btnStart_Click(object sender, EventArgs e)
		{
			Job job = Job.GetCurrentJob();
			if (job == null || runWorker.IsBusy)
			{
				return;
			}

			job.ResetKillJob();
			job.IsBackUpEnabled = chkReplace.Checked && chkBackup.Checked;
			replaceController = new ReplaceController();
			job.RuleReplacing += new EventHandler<RegexReplaceEventArgs>(job_RuleReplacing);

			jobWorker = new JobWorker();
			jobWorker.Job = job;
			jobWorker.ProgressChanged += new CYVETO.Framework.WindowsUI.ProgressChangedEventHandler(jobWorker_ProgressChanged);

			setRunning(true);
			lblProgress.Text = "Initializing...";
			runWorker.RunWorkerAsync(jobWorker);
		}

		private void btnStop_Click(object sender, EventArgs e)
		{
			if (jobWorker != null)
			{
				btnStop.Enabled = false;
				lblProgress.Text = "Stopping...";
				jobWorker.Stop();
			}
		}

		private void setRunning(bool running)
		{
			btnStart.Enabled = !running;
			btnStop.Enabled = running;
			btnSkip.Enabled = !running;
			chkReplace.Enabled = !running;
			chkBackup.Enabled = !running && chkReplace.Checked;
			IsBackEnabled = !running;
			IsNextEnabled = !running;
			IsCloseEnabled = !running;
		}

		private void runWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			((JobWorker)e.Argument).Start();
		}

		/// <summary>
		/// Raised on the worker thread; the page is updated on its own thread.
		/// </summary>
		private void jobWorker_ProgressChanged(object sender, CYVETO.Framework.WindowsUI.ProgressChangedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new CYVETO.Framework.WindowsUI.ProgressChangedEventHandler(jobWorker_ProgressChanged), sender, e);
				return;
			}
			progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, e.Percentage));
			lblProgress.Text = e.Message;
		}

		/// <summary>
		/// Raised on the worker thread for each replacement a rule proposes; the worker waits while
		/// the question is answered on this form's thread.
		/// </summary>
		private void job_RuleReplacing(object sender, RegexReplaceEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new EventHandler<RegexReplaceEventArgs>(job_RuleReplacing), sender, e);
				return;
			}

			if (!CodeAuditorApplication.Instance.IsReplaceEnabled)
			{
				// replacing is switched off: the match is reported and the file left as it is
				e.Cancel = true;
				return;
			}

			replaceController.Replace(sender, e);
			if (replaceController.HasCancelled)
			{
				lblProgress.Text = "Stopping...";
				btnStop.Enabled = false;
				jobWorker.Stop();
			}
		}

		/// <summary>
		/// A run that was not stopped gets its report, e-mail and results page.
		/// </summary>
		private void runWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			JobWorker worker = jobWorker;
			worker.Job.RuleReplacing -= new EventHandler<RegexReplaceEventArgs>(job_RuleReplacing);
			worker.ProgressChanged -= new CYVETO.Framework.WindowsUI.ProgressChangedEventHandler(jobWorker_ProgressChanged);
			jobWorker = null;
			setRunning(false);

			if (e.Error != null)
			{
				lblProgress.Text = string.Empty;
				MessageBoxHelper.ShowError(this, "The scan could not be completed." + Environment.NewLine + e.Error.Message);
				return;
			}

			JobResult result = worker.Result;
			if (result == null || result.Aborted)
			{
				progressBar.Value = 0;
				lblProgress.Text = "The scan was stopped.";
				return;
			}

			progressBar.Value = progressBar.Maximum;
			lblProgress.Text = "Writing the report...";
			if (generateReport(result))
			{
				lblProgress.Text = "The scan has finished.";
				Form08ResultsForm form = Form08ResultsForm.GetForm08ResultsForm;
				DisplayForm(form);
			}
		}

		/// <summary>
		/// Writes the standard report and sends it when the settings ask for it; false when the
		/// report could not be written.
		/// </summary>
		private bool generateReport(JobResult result)
		{
			ReportController reportController = new ReportController(result);
			bool shouldSendEmail = CodeAuditorConfiguration.Instance.ShouldSendEmail;
			bool sendEmailSucceed = false;
			try
			{
				reportController.GenerateReport(ReportType.StandardReport, shouldSendEmail, out sendEmailSucceed);
			}
			catch (IOException)
			{
				MessageBoxHelper.ShowError(this, string.Format("The new report could not be created because the existing report ({0}) is locked by another application.", reportController.GetReportPath(true)));
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				MessageBoxHelper.ShowError(this, string.Format("The new report could not be created because the existing report ({0}) is set as read-only.", reportController.GetReportPath(true)));
				return false;
			}
			catch (ApplicationException ex)
			{
				// the report is written before the e-mail is sent, so only the e-mail failed
				MessageBoxHelper.ShowError(this, ex.Message);
				shouldSendEmail = false;
			}

			if (shouldSendEmail && !sendEmailSucceed)
			{
				MessageBoxHelper.ShowWarning(this, "The report was written but could not be e-mailed." + Environment.NewLine +
					"Please use the 'Test email button' on the E-mail page to fix this problem.");
			}

			if (Settings.Default.ShouldAutoOpenReport)
			{
				OpenReport();
			}
			return true;
		}

		#endregion
	}
}
