/*
 * Shows the current audit job's command line and writes a batch file for that job. Each time the
 * form becomes visible, OnLoad makes sure a "batch" folder exists under the configured output
 * path. It then puts that path in the folder box and asks the job for a command line built for
 * that folder. For unregistered users it also shows the trial notice and disables the controls.
 * The browse button only fills the folder box, while Create checks the folder, offers to create
 * it, has the job write the batch file and then opens the folder.
 */
using System;
using System.Windows.Forms;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.CodeAuditor.WindowsUI
{
    #region Using Directives
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;
    using BillysDirtyChecker;
    using CYVETO.CodeAuditor.Business;
    using CYVETO.CodeAuditor.REWizard;
    #endregion

    public class Form06CommandLineForm : BaseForm
    {
		internal System.Windows.Forms.TextBox folderNameTextBox;
		private System.Windows.Forms.Label batchFileNameLabel;
		private System.Windows.Forms.Button copyButton;
		internal System.Windows.Forms.TextBox consoleSyntaxTextBox;
		private System.Windows.Forms.Button createBatchFileButton;
		internal System.Windows.Forms.Label copyCommandLineLabel;
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblExplanation;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel pnlBatchFile;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnCreate;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Panel trialNoticePanel;
		private System.Windows.Forms.Label lblTrial;
		private System.Windows.Forms.PictureBox trialIcon;

		/// <summary>
		/// Holds the single instance handed out by GetForm06CommandLineForm; it is created on first
		/// access and reused afterwards, so control values carry over between visits.
		/// </summary>
		private static Form06CommandLineForm this_form;

		public Form06CommandLineForm()
        {
			InitializeComponent();
		}
		
		#region Events

		/// <summary>
		/// OnLoad runs on every show but not on hide, so each visit resets the folder box and
		/// command line to the default folder, replacing any folder chosen earlier.
		/// </summary>
		private void Form07CommandLineForm_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible == false)
			{
				return;
			}
			
			OnLoad();
		}
		
		private void copyButton_Click(object sender, EventArgs e)
		{
			// Selecting everything first makes Copy put the whole read-only command line on the
			// clipboard, whatever part the user had selected.
			consoleSyntaxTextBox.SuspendLayout();
			consoleSyntaxTextBox.SelectAll();
			consoleSyntaxTextBox.Copy();
			consoleSyntaxTextBox.ResumeLayout(false);
		}

		private void createBatchFileButton_Click(object sender, System.EventArgs e)
		{
			// Cancelling the dialog leaves the folder box as it was.
			if (DialogResult.OK == folderBrowserDialog1.ShowDialog(this))
			{
				this.folderNameTextBox.Text = folderBrowserDialog1.SelectedPath;
			}
		}

		#endregion
		
		#region Properties

		public static Form06CommandLineForm GetForm06CommandLineForm
		{
			get
			{
				if (this_form == null)
				{
					this_form = new Form06CommandLineForm();
				}
				return this_form;
			}
		}

		#endregion

		#region Methods

		private void OnLoad()
		{
			// Without a current job nothing is filled in and the trial check is skipped, so the
			// designer's placeholder command stays.
			if (Job.GetCurrentJob() == null)
			{
				return;
			}

			Job job = Job.GetCurrentJob();
			
			// Because the default folder is created here, Create finds it already there and skips
			// the confirmation prompt when the user keeps the default.
			string defaultDir = CodeAuditor.Common.CodeAuditorConfiguration.DefaultOutputPath + "\\batch";

			if (!Directory.Exists(defaultDir))
			{
				Directory.CreateDirectory(defaultDir);
			}

			this.folderNameTextBox.Text = defaultDir;
			// The command line is built from the text set just above, so it always uses the
			// default folder, not one picked later.
			this.consoleSyntaxTextBox.Text = job.MakeCommandLine(this.folderNameTextBox.Text);

			disableIfTrial();
		}

		private void disableIfTrial()
		{
			// Controls are only ever disabled here; nothing in this class enables them again.
			if (!CodeAuditorApplication.Instance.IsRegistered)
			{
				this.trialIcon.Image = Framework.WindowsUI.IconHelpers.IconToAlphaBitmap(SystemIcons.Warning);
				this.trialNoticePanel.Visible = true;
				this.consoleSyntaxTextBox.Enabled = false;
				this.copyButton.Enabled = false;
				this.folderNameTextBox.Enabled = false;
				this.createBatchFileButton.Enabled = false;
				this.btnCreate.Enabled = false;
			}
		}

		#endregion
		#region Navigation

		protected override void OnBack()
		{
			// Back shows the shared step-5 form and Next the shared step-7 form.
			Form05EmailAndScheduleForm form = Form05EmailAndScheduleForm.GetForm05EmailAndScheduleForm;
			DisplayForm(form);
		}

		protected override void OnNext()
		{
			Form07StartProcessForm form = Form07StartProcessForm.GetForm07StartProcessForm;
            DisplayForm(form);
		}

        #endregion

		#region Dispose

		protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
				if (components != null)
				{
					components.Dispose();
				}
            }
            base.Dispose( disposing );
        }
		#endregion

		#region Windows Forms Designer code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form06CommandLineForm));
            this.folderNameTextBox = new System.Windows.Forms.TextBox();
            this.batchFileNameLabel = new System.Windows.Forms.Label();
            this.copyButton = new System.Windows.Forms.Button();
            this.consoleSyntaxTextBox = new System.Windows.Forms.TextBox();
            this.createBatchFileButton = new System.Windows.Forms.Button();
            this.copyCommandLineLabel = new System.Windows.Forms.Label();
            this.lblExplanation = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlBatchFile = new System.Windows.Forms.Panel();
            this.btnCreate = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.label3 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.trialNoticePanel = new System.Windows.Forms.Panel();
            this.lblTrial = new System.Windows.Forms.Label();
            this.trialIcon = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.pnlBatchFile.SuspendLayout();
            this.trialNoticePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trialIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(278, 391);
            // 
            // BaseCodeAuditorHeaderBar
            // 
            this.BaseCodeAuditorHeaderBar.BackColor = System.Drawing.Color.White;
            this.BaseCodeAuditorHeaderBar.Description = "You can now create a batch file to run\nCode Auditor from the command line.";
            this.BaseCodeAuditorHeaderBar.HeaderImage = ((System.Drawing.Image)(resources.GetObject("BaseCodeAuditorHeaderBar.HeaderImage")));
            this.BaseCodeAuditorHeaderBar.HeaderStyle = CYVETO.CodeAuditor.WindowsUI.CodeAuditorHeaderBar.Style.SmallHeader;
            this.BaseCodeAuditorHeaderBar.Title = "Command Line";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 378);
            // 
            // folderNameTextBox
            // 
            this.folderNameTextBox.Location = new System.Drawing.Point(95, 2);
            this.folderNameTextBox.Name = "folderNameTextBox";
            this.folderNameTextBox.Size = new System.Drawing.Size(291, 21);
            this.folderNameTextBox.TabIndex = 30;
            // 
            // batchFileNameLabel
            // 
            this.batchFileNameLabel.AutoSize = true;
            this.batchFileNameLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.batchFileNameLabel.Location = new System.Drawing.Point(28, 4);
            this.batchFileNameLabel.Name = "batchFileNameLabel";
            this.batchFileNameLabel.Size = new System.Drawing.Size(71, 13);
            this.batchFileNameLabel.TabIndex = 29;
            this.batchFileNameLabel.Text = "Folder &Name:";
            // 
            // copyButton
            // 
            this.copyButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.copyButton.Location = new System.Drawing.Point(446, 184);
            this.copyButton.Name = "copyButton";
            this.copyButton.Size = new System.Drawing.Size(75, 23);
            this.copyButton.TabIndex = 27;
            this.copyButton.Text = "&Copy";
            this.copyButton.Click += new System.EventHandler(this.copyButton_Click);
            // 
            // consoleSyntaxTextBox
            // 
            this.consoleSyntaxTextBox.Location = new System.Drawing.Point(48, 184);
            this.consoleSyntaxTextBox.Multiline = true;
            this.consoleSyntaxTextBox.Name = "consoleSyntaxTextBox";
            this.consoleSyntaxTextBox.ReadOnly = true;
            this.consoleSyntaxTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.consoleSyntaxTextBox.Size = new System.Drawing.Size(392, 48);
            this.consoleSyntaxTextBox.TabIndex = 26;
            this.consoleSyntaxTextBox.Text = "TorteRia.exe";
            // 
            // createBatchFileButton
            // 
            this.createBatchFileButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.createBatchFileButton.Location = new System.Drawing.Point(392, 0);
            this.createBatchFileButton.Name = "createBatchFileButton";
            this.createBatchFileButton.Size = new System.Drawing.Size(27, 23);
            this.createBatchFileButton.TabIndex = 31;
            this.createBatchFileButton.Text = "...";
            this.createBatchFileButton.Click += new System.EventHandler(this.createBatchFileButton_Click);
            // 
            // copyCommandLineLabel
            // 
            this.copyCommandLineLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.copyCommandLineLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.copyCommandLineLabel.Location = new System.Drawing.Point(24, 160);
            this.copyCommandLineLabel.Name = "copyCommandLineLabel";
            this.copyCommandLineLabel.Size = new System.Drawing.Size(136, 16);
            this.copyCommandLineLabel.TabIndex = 33;
            this.copyCommandLineLabel.Text = "Copy Command Line";
            this.copyCommandLineLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblExplanation
            // 
            this.lblExplanation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblExplanation.Location = new System.Drawing.Point(24, 120);
            this.lblExplanation.Name = "lblExplanation";
            this.lblExplanation.Size = new System.Drawing.Size(424, 32);
            this.lblExplanation.TabIndex = 35;
            this.lblExplanation.Text = "Advanced users can run CYVETO Code Auditor on a schedule or part of another process" +
                ". The command line is the best way to achieve this.";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(140, 249);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(300, 31);
            this.label2.TabIndex = 37;
            this.label2.Text = "The batch file will enable users to run the current job from the command line.";
            // 
            // pnlBatchFile
            // 
            this.pnlBatchFile.Controls.Add(this.btnCreate);
            this.pnlBatchFile.Controls.Add(this.createBatchFileButton);
            this.pnlBatchFile.Controls.Add(this.folderNameTextBox);
            this.pnlBatchFile.Controls.Add(this.batchFileNameLabel);
            this.pnlBatchFile.Location = new System.Drawing.Point(24, 280);
            this.pnlBatchFile.Name = "pnlBatchFile";
            this.pnlBatchFile.Size = new System.Drawing.Size(504, 32);
            this.pnlBatchFile.TabIndex = 38;
            // 
            // btnCreate
            // 
            this.btnCreate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCreate.Location = new System.Drawing.Point(424, 0);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(75, 23);
            this.btnCreate.TabIndex = 32;
            this.btnCreate.Text = "C&reate";
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(24, 249);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 39;
            this.label3.Text = "Create Batch File";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "CYVETO Code Auditor|*.TorteRia";
            // 
            // trialNoticePanel
            // 
            this.trialNoticePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.trialNoticePanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.trialNoticePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.trialNoticePanel.Controls.Add(this.lblTrial);
            this.trialNoticePanel.Controls.Add(this.trialIcon);
            this.trialNoticePanel.Location = new System.Drawing.Point(24, 331);
            this.trialNoticePanel.Name = "trialNoticePanel";
            this.trialNoticePanel.Size = new System.Drawing.Size(497, 42);
            this.trialNoticePanel.TabIndex = 142;
            this.trialNoticePanel.Visible = false;
            // 
            // lblTrial
            // 
            this.lblTrial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTrial.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTrial.Location = new System.Drawing.Point(64, 12);
            this.lblTrial.Name = "lblTrial";
            this.lblTrial.Size = new System.Drawing.Size(415, 18);
            this.lblTrial.TabIndex = 0;
            this.lblTrial.Text = "These are advanced features that only available to registered users.";
            // 
            // trialIcon
            // 
            this.trialIcon.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.trialIcon.Location = new System.Drawing.Point(8, 4);
            this.trialIcon.Name = "trialIcon";
            this.trialIcon.Size = new System.Drawing.Size(48, 40);
            this.trialIcon.TabIndex = 14;
            this.trialIcon.TabStop = false;
            // 
            // Form06CommandLineForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(544, 426);
            this.Controls.Add(this.trialNoticePanel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pnlBatchFile);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblExplanation);
            this.Controls.Add(this.copyCommandLineLabel);
            this.Controls.Add(this.copyButton);
            this.Controls.Add(this.consoleSyntaxTextBox);
            this.Name = "Form06CommandLineForm";
            this.VisibleChanged += new System.EventHandler(this.Form07CommandLineForm_VisibleChanged);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.BaseCodeAuditorHeaderBar, 0);
            this.Controls.SetChildIndex(this.consoleSyntaxTextBox, 0);
            this.Controls.SetChildIndex(this.copyButton, 0);
            this.Controls.SetChildIndex(this.copyCommandLineLabel, 0);
            this.Controls.SetChildIndex(this.lblExplanation, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.pnlBatchFile, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.trialNoticePanel, 0);
            this.panel1.ResumeLayout(false);
            this.pnlBatchFile.ResumeLayout(false);
            this.pnlBatchFile.PerformLayout();
            this.trialNoticePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trialIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#region Code

		/// <summary>
		/// Opening the folder path shows it in Windows Explorer (or the configured browser) so the
		/// new file can be seen; this happens after the success message is dismissed.
		/// </summary>
		private void createBatchFile()
		{
			Job job = Job.GetCurrentJob();
			job.CreateBatchFile(this.folderNameTextBox.Text);

			MessageBoxHelper.ShowInformation(null, "Batch file has been successfully created.");
			Common.Open(this.folderNameTextBox.Text);
		}

		private void btnCreate_Click(object sender, System.EventArgs e)
		{
			// For example, if the box reads C:\out\jobs and it is missing, Yes creates it (with
			// any missing parents) and writes the file, while No only shows a warning.
			if (Directory.Exists(this.folderNameTextBox.Text) == false)
			{
				if (DialogResult.Yes == MessageBoxHelper.ShowWarning(this, "Directory not found, do you want to create it?", string.Empty, MessageBoxButtons.YesNo))
				{
					Directory.CreateDirectory(this.folderNameTextBox.Text);
					createBatchFile();
				}
				else
				{
					MessageBoxHelper.ShowWarning(this, "Batch file was not created. Please enter or select a valid folder.", string.Empty);
				}
			}
			else
			{
				createBatchFile();
			}

		}
		
		#endregion
		
    }
}
