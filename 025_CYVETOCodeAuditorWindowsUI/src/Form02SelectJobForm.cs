/*
 * Wizard page where the user chooses an Access settings database and then picks, adds, edits or
 * deletes the audit job to run. Changing the path text drives the page: checkAndLoadDatabase
 * validates the file and reloads the application's database, and on success checkJob rebuilds the
 * list from JobCollection and selects a row. List rows are kept in the same order as m_jobs, and
 * several handlers index m_jobs by the selected row, so the two must always be rebuilt together.
 * Selecting a row makes that Job current and writes its name into the first Args row of the
 * settings dataset. Next, Back, Open and Cancel all commit that edit through Save first.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using CYVETO.CodeAuditor.Common;
using CYVETO.CodeAuditor.Data;
using CYVETO.CodeAuditor.Business;
using CYVETO.Framework.WindowsUI;
using System.ComponentModel;
using Path = System.IO.Path;

namespace CYVETO.CodeAuditor.WindowsUI
{
    public class Form02SelectJobForm : BaseForm
    {
        #region Data members

        private ToolTip tpJobs;
        private Label label2;
        private TextBox txtDbPath;
        private Button btnChooseDb;
        private ErrorProvider errorp;
        private IContainer components;
        private Label labelDataBase;
        private Label label5;
        private ColumnHeader jobNameColumnHeader;
        private ColumnHeader jobNotesColumnHeader;
        private Button addButton;
        private Button deleteButton;
        private Button editButton;
        private ListView jobListView;
        private Panel jobPanel;
        private Label label4;
        private ColumnHeader jobRulesColumnHeader;
        private ColumnHeader jobPathsColumnHeader;
        private TipLabel tipLabel1;
        /// <summary>
        /// Currency manager for the settings dataset's Args table; Save uses it to commit the
        /// pending edit of the bound job name.
        /// </summary>
        private CurrencyManager cm;

        /// <summary>
        /// Path that last passed every database check, so showing it again skips the checks and the
        /// reload. Failures reset it to empty, so the same path is checked afresh next time.
        /// </summary>
        private string lastValidDatabase;

        #region Method

        /// <summary>
        /// Single shared instance, created on first access of GetForm02SelectJobForm and never
        /// cleared in this class.
        /// </summary>
        static Form02SelectJobForm this_form;

        /// <summary>
        /// Creates a static instance of this form
        /// </summary>
        public static Form02SelectJobForm GetForm02SelectJobForm
        {
            get
            {
                // Created lazily; the constructor is private, so this property is the only way to
                // obtain the form.
                if (this_form == null)
                {
                    this_form = new Form02SelectJobForm();
                }
                return this_form;
            }
        }

        /// <summary>
        /// Checks if a static intance of this form exists
        /// </summary> 
        public static bool HasFormInstanceLoaded
        {
            get
            {
                bool exist;
                // True once GetForm02SelectJobForm has created the instance.
                if (this_form == null)
                {
                    exist = false;
                }
                else
                {
                    exist = true;
                }
                return exist;
            }
        }
	
        #endregion
        /// <summary>
        /// Binds the list view's Text to the Job column of the Args table, so the selected job name
        /// flows into the settings dataset.
        /// </summary>
        Binding jobBinding = new Binding("Text", CodeAuditorConfiguration.CodeAuditorSettingDataSet, "Args.Job");

        /// <summary>
        /// private constructor
        /// </summary>
        Form02SelectJobForm()
        {
            InitializeComponent();
            jobListView.DataBindings.Add(jobBinding);
            // Fetched after the binding is added, so it manages the same Args binding that the
            // list view uses.
            cm = BindingContext[CodeAuditorConfiguration.CodeAuditorSettingDataSet, "Args"] as CurrencyManager;
        }

        #endregion

        #region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing)
		{
			if (disposing)
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form02SelectJobForm));
            this.tpJobs = new System.Windows.Forms.ToolTip(this.components);
            this.txtDbPath = new System.Windows.Forms.TextBox();
            this.labelDataBase = new System.Windows.Forms.Label();
            this.btnChooseDb = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.errorp = new System.Windows.Forms.ErrorProvider(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.jobPanel = new System.Windows.Forms.Panel();
            this.addButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.jobListView = new System.Windows.Forms.ListView();
            this.jobNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.jobNotesColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.jobRulesColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.jobPathsColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.label4 = new System.Windows.Forms.Label();
            this.tipLabel1 = new CYVETO.Framework.WindowsUI.TipLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorp)).BeginInit();
            this.jobPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(278, 358);
            // 
            // BaseCodeAuditorHeaderBar
            // 
            this.BaseCodeAuditorHeaderBar.BackColor = System.Drawing.Color.White;
            this.BaseCodeAuditorHeaderBar.Description = "Select a predefined job to execute, you can\nalso modify the job\'s basic informa" +
                "tion.";
            this.BaseCodeAuditorHeaderBar.HeaderImage = ((System.Drawing.Image)(resources.GetObject("BaseCodeAuditorHeaderBar.HeaderImage")));
            this.BaseCodeAuditorHeaderBar.HeaderStyle = CYVETO.CodeAuditor.WindowsUI.CodeAuditorHeaderBar.Style.SmallHeader;
            this.BaseCodeAuditorHeaderBar.Title = "Select Job";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 345);
            // 
            // txtDbPath
            // 
            this.txtDbPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDbPath.Location = new System.Drawing.Point(96, 121);
            this.txtDbPath.Name = "txtDbPath";
            this.txtDbPath.ReadOnly = true;
            this.txtDbPath.Size = new System.Drawing.Size(332, 21);
            this.txtDbPath.TabIndex = 3;
            this.txtDbPath.Text = "This database could not be located.";
            this.tpJobs.SetToolTip(this.txtDbPath, "This database holds the information regarding your jobs, rules and the last repor" +
                    "t.  Certain specific tables are required - use only the default Access MDB, or a" +
                    " modified/shared version of it.");
            this.txtDbPath.TextChanged += new System.EventHandler(this.txtDbPath_TextChanged);
            // 
            // labelDataBase
            // 
            this.labelDataBase.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelDataBase.Location = new System.Drawing.Point(24, 120);
            this.labelDataBase.Name = "labelDataBase";
            this.labelDataBase.Size = new System.Drawing.Size(56, 16);
            this.labelDataBase.TabIndex = 2;
            this.labelDataBase.Text = "&Database:";
            // 
            // btnChooseDb
            // 
            this.btnChooseDb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChooseDb.CausesValidation = false;
            this.btnChooseDb.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnChooseDb.Location = new System.Drawing.Point(446, 120);
            this.btnChooseDb.Name = "btnChooseDb";
            this.btnChooseDb.Size = new System.Drawing.Size(75, 23);
            this.btnChooseDb.TabIndex = 4;
            this.btnChooseDb.Text = "&Browse...";
            this.btnChooseDb.Click += new System.EventHandler(this.btnChooseDb_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(8, 156);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(528, 2);
            this.label2.TabIndex = 5;
            // 
            // errorp
            // 
            this.errorp.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorp.ContainerControl = this;
            this.errorp.DataMember = "";
            // 
            // label5
            // 
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(24, 168);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(464, 16);
            this.label5.TabIndex = 39;
            this.label5.Text = "A job is a set of source code directories and the rules you run against them. Eg." +
                " Northwind";
            // 
            // jobPanel
            // 
            this.jobPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.jobPanel.Controls.Add(this.addButton);
            this.jobPanel.Controls.Add(this.deleteButton);
            this.jobPanel.Controls.Add(this.editButton);
            this.jobPanel.Controls.Add(this.jobListView);
            this.jobPanel.Location = new System.Drawing.Point(24, 202);
            this.jobPanel.Name = "jobPanel";
            this.jobPanel.Size = new System.Drawing.Size(498, 139);
            this.jobPanel.TabIndex = 40;
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.addButton.Location = new System.Drawing.Point(262, 115);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 8;
            this.addButton.Text = "&Add...";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.deleteButton.Location = new System.Drawing.Point(422, 115);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(75, 23);
            this.deleteButton.TabIndex = 9;
            this.deleteButton.Text = "&Delete";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.editButton.Location = new System.Drawing.Point(342, 115);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 7;
            this.editButton.Text = "&Edit...";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // jobListView
            // 
            this.jobListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.jobListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                        this.jobNameColumnHeader,
                        this.jobNotesColumnHeader,
                        this.jobRulesColumnHeader,
                        this.jobPathsColumnHeader});
            this.jobListView.FullRowSelect = true;
            this.jobListView.GridLines = true;
            this.jobListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.jobListView.HideSelection = false;
            this.jobListView.Location = new System.Drawing.Point(0, 0);
            this.jobListView.MultiSelect = false;
            this.jobListView.Name = "jobListView";
            this.jobListView.Size = new System.Drawing.Size(496, 111);
            this.jobListView.TabIndex = 4;
            this.jobListView.UseCompatibleStateImageBehavior = false;
            this.jobListView.View = System.Windows.Forms.View.Details;
            this.jobListView.DoubleClick += new System.EventHandler(this.jobListView_DoubleClick);
            this.jobListView.SelectedIndexChanged += new System.EventHandler(this.jobListView_SelectedIndexChanged);
            // 
            // jobNameColumnHeader
            // 
            this.jobNameColumnHeader.Text = "Job Name";
            this.jobNameColumnHeader.Width = 120;
            // 
            // jobNotesColumnHeader
            // 
            this.jobNotesColumnHeader.Text = "Job Notes";
            this.jobNotesColumnHeader.Width = 232;
            // 
            // jobRulesColumnHeader
            // 
            this.jobRulesColumnHeader.Text = "# Rules";
            // 
            // jobPathsColumnHeader
            // 
            this.jobPathsColumnHeader.Text = "# Paths";
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(24, 184);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(464, 16);
            this.label4.TabIndex = 41;
            this.label4.Text = "Note: If you are using Visual Studio .NET then a job is usually a .sln file.";
            // 
            // tipLabel1
            // 
            this.tipLabel1.Image = ((System.Drawing.Image)(resources.GetObject("tipLabel1.Image")));
            this.tipLabel1.Location = new System.Drawing.Point(72, 118);
            this.tipLabel1.Name = "tipLabel1";
            this.tipLabel1.Size = new System.Drawing.Size(23, 22);
            this.tipLabel1.TabIndex = 104;
            this.tipLabel1.Tip = "This is the database that you use to save all your settings and rules.\r" + "\nCompani" +
                "es and groups should store the mdb file to a network shared drive so that everyon" +
                "e can use the same rules.";
            // 
            // Form02SelectJobForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(544, 393);
            this.Controls.Add(this.tipLabel1);
            this.Controls.Add(this.labelDataBase);
            this.Controls.Add(this.txtDbPath);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.jobPanel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnChooseDb);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.Name = "Form02SelectJobForm";
            this.VisibleChanged += new System.EventHandler(this.Form02SelectJobForm_VisibleChanged);
            this.Load += new System.EventHandler(this.Form02SelectJobForm_Load);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.BaseCodeAuditorHeaderBar, 0);
            this.Controls.SetChildIndex(this.btnChooseDb, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.jobPanel, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.txtDbPath, 0);
            this.Controls.SetChildIndex(this.labelDataBase, 0);
            this.Controls.SetChildIndex(this.tipLabel1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorp)).EndInit();
            this.jobPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region Button Method

        /// <summary>
        /// Save the page and proceeds to the previous page.
        /// </summary>
        private void Save()
        {
            try
            {
                // Commits only after checkJob has loaded a job list, that is, once a database has
                // passed validation.
                if (m_jobs != null)
                    cm.EndCurrentEdit();
            }
            catch (Exception)
            {
                // The warning is shown and the exception is then rethrown, so the calling
                // navigation handler stops and the page stays open.
                MessageBoxHelper.ShowWarning(this, "Settings can not be saved.");
                throw;
            }
        }

        /// <summary>
        /// Back Button
        /// </summary>
        protected override void OnBack()
        {
            Save();
            Form01WelcomeForm form = Form01WelcomeForm.GetForm01WelcomeForm;
            DisplayForm(form);
        }
        /// <summary>
        /// Open Button
        /// </summary>
        protected override int OnOpen()
        {
            // A negative result from the base handler means the open did not go ahead, and nothing
            // is saved.
            if (base.OnOpen() < 0)
                return -1;
            Save();
            return 1;
        }

        /// <summary>
        /// Next button
        /// </summary>
        protected override void OnNext()
        {
            Save();
            // Null when no job has been made current, for example when the database holds no jobs.
            Job j = Job.GetCurrentJob();
            if (j == null)
            {
                MessageBoxHelper.ShowWarning(this, "Please select a job from the list.");
                return;
            }

            if (j.IsShowNotes)
            {
                // Jobs flagged to show notes display them before the next page opens.
                MessageBoxHelper.ShowInfoWithRichTextBox(this, "Please read following important notes. " + Environment.NewLine + j.Notes);
            }

            Form03SelectFilesForm form = Form03SelectFilesForm.GetForm03SelectFilesForm;
            DisplayForm(form);            
            // Record the chosen job name both in the application and in the first Args row of the
            // settings.
            CodeAuditorApplication.Instance.SelectedJob = Job.GetCurrentJob().JobName;
            CodeAuditorConfiguration.CodeAuditorSettingDataSet.Args[0].Job = j.JobName;
        }

        #endregion
        private void Form02SelectJobForm_Load(object sender, EventArgs e)
        {
            OnLoad();
        }

        private void OnLoad()
        {
            // Assigning the path raises txtDbPath_TextChanged, which validates the database and
            // fills the job list.
            txtDbPath.Text = CodeAuditorConfiguration.Instance.CustomDbPath;
            IsViewReportEnabled = false;
        }
        private void Form02SelectJobForm_VisibleChanged(object sender, EventArgs e)
        {
            // The path and job list are refreshed every time the page becomes visible again;
            // hiding the page does nothing.
            if (this.Visible == false)
                return;
            OnLoad();
        }

        protected override void OnCancel()
        {
            Save();
            base.OnCancel();
        }

        private void btnChooseDb_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdSpecify = new OpenFileDialog(); 

            string fullfileName = txtDbPath.Text;
            // The dialog starts in the current database's folder only when the box holds an
            // existing file; the designer's default message text never does.
            if (File.Exists(fullfileName))
                ofdSpecify.InitialDirectory = Path.GetDirectoryName(fullfileName);

            ofdSpecify.Filter = "Access Databases (*.mdb)|*.mdb";

            if (ofdSpecify.ShowDialog() == DialogResult.OK)
            {
                // Setting the text runs the full validation through txtDbPath_TextChanged;
                // cancelling the dialog leaves everything unchanged.
                txtDbPath.Text = ofdSpecify.FileName;
            }
        }

        private void txtDbPath_TextChanged(object sender, EventArgs e)
        {
            checkAndLoadDatabase();
        }

        private void checkAndLoadDatabase()
        {
            // Same path as the last successful load: clear the error and re-enable the page
            // without reloading the database or rebuilding the list.
            if (txtDbPath.Text == lastValidDatabase)
            {
                errorp.SetError(txtDbPath, "");
                jobPanel.Enabled = true;
                IsNextEnabled = true;
                return;
            }

            // The suffix test ignores case, so "C:\data\audit.MDB" is accepted like ".mdb".
            // The path check runs only when the suffix matches.
            if (txtDbPath.Text.EndsWith(".mdb", StringComparison.OrdinalIgnoreCase) && isDatabasePathValid())
            {
                if (isDatabaseValid())
                {
                    // The path is remembered and stored in the configuration before checkJob reads
                    // the jobs of the database that was just reloaded.
                    lastValidDatabase = txtDbPath.Text;
                    CodeAuditorConfiguration.Instance.CustomDbPath = txtDbPath.Text;
                    checkJob();
                }
                else
                {
                    // isDatabaseValid has already set the error text. The list is emptied and the
                    // page locked here, so no jobs from the previous database stay selectable.
                    jobListView.Items.Clear();
                    jobPanel.Enabled = false;
                    IsNextEnabled = false;
                    lastValidDatabase = String.Empty;
                    return;
                }
            }
            else
            {
                // A wrong suffix, a relative path or a missing file gets the same lock-down as
                // above, with a generic message.
                jobListView.Items.Clear();
                errorp.SetError(txtDbPath, "The database path does not exist or invalid.");
                jobPanel.Enabled = false;
                IsNextEnabled = false;
                lastValidDatabase = String.Empty;
            }

        }

        private bool isDatabasePathValid()
        {
            errorp.SetIconAlignment(txtDbPath, ErrorIconAlignment.MiddleRight);
            // A relative path such as "audit.mdb" is rejected even if that file exists in the
            // working directory.
            if (!Path.IsPathRooted(txtDbPath.Text))
            {
                errorp.SetError(txtDbPath, "The database path does not exist.");
                return false;
            }

            if (!File.Exists(txtDbPath.Text))
            {
                errorp.SetError(txtDbPath, "The database path does not exist.");
                return false;
            }
            errorp.SetError(txtDbPath, "");
            return true;
        }

        private bool isDatabaseValid()
        {
            // Checks run in order: file attribute, then the application's reload, then the version
            // check. Each failure leaves its own message on the error provider and returns false.
            if ((File.GetAttributes(txtDbPath.Text) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                errorp.SetError(txtDbPath, "The database file is read-only, please change the file attribute to be writable and try again.");
                return false;
            }

            // The reload comes before the version check, so the version is checked only on a file
            // that loaded successfully.
            if (!CodeAuditorApplication.Instance.ReloadDatabase(txtDbPath.Text))
            {
                errorp.SetError(txtDbPath, "The database could not be loaded successfully, please select another database.");
                return false;
            }

            try
            {
                if (!CodeAuditorApplication.Instance.ValidateDatabaseVersion(txtDbPath.Text, false))
                {                    
                    errorp.SetError(txtDbPath, "The database is from an older version of Code Auditor and cannot be used with this version.");
                    if (CodeAuditorConfiguration.Instance.DbPath != txtDbPath.Text)
                        CodeAuditorApplication.Instance.ReloadDatabase(CodeAuditorConfiguration.Instance.DbPath);
                    return false;
                }
            }
            catch (ApplicationException ex) 
            {
                errorp.SetError(txtDbPath, ex.Message);
                if (CodeAuditorConfiguration.Instance.DbPath != txtDbPath.Text)
                    CodeAuditorApplication.Instance.ReloadDatabase(CodeAuditorConfiguration.Instance.DbPath);
                return false;
            }

            errorp.SetError(txtDbPath, "");
            return true;
        }

        /// <summary>
        /// Jobs of the loaded database, in the same order as the list view rows. Null until a
        /// database first passes validation.
        /// </summary>
        JobCollection m_jobs;
        private void checkJob()
        {
            m_jobs = JobCollection.GetJobList();
            // Next is allowed only when at least one job exists.
            IsNextEnabled = shouldNextEnabled;

            jobPanel.Enabled = true;
            jobListView.Items.Clear();

            foreach (Job j in m_jobs)
            {
                ListViewItem item = jobListView.Items.Add(j.JobName);
                item.SubItems.Add(j.Notes);
                item.SubItems.Add(j.JobRules.Count.ToString());
                item.SubItems.Add(j.Paths.Count.ToString());
                // This fifth sub-item holds the show-notes flag as "True" or "False". With only
                // four column headers it is not displayed, but editItem reads it back.
                item.SubItems.Add(j.IsShowNotes.ToString());
                // The job id is stored as text and parsed back with int.Parse whenever a row is
                // chosen.
                item.Tag = j.JobId.ToString();
              
            }
            if (jobListView.Items.Count >= 1)
                selectJobFromSettings();
        }
        private void selectJobFromSettings()
        {
            //select Last job id since this is usually the job you want
            int index = 0;
            // index walks m_jobs in step with the rows, because checkJob added one row per job in
            // this same order. For example, if LastJobId matches the third job, row 2 is selected.
            foreach (Job j in m_jobs)
            {
                if (j.JobId == CodeAuditorConfiguration.Instance.LastJobId)
                {
                    jobListView.Items[index].Selected = true;
                    jobListView.Items[index].EnsureVisible();                
                    // The current job is set directly as well, because the selection handler
                    // ignores changes while the form is hidden.
                    Job.SetCurrentJob(j.JobId);
                    return;
                }
                index++;
            }
            //if there is no Last job id, select the first row instead
            if (jobListView.Items.Count > 0)
            {
                // When no job matches LastJobId, the first row is selected and its job made
                // current.
                jobListView.Items[0].Selected = true;
                jobListView.Items[0].EnsureVisible(); 

                string jobid = jobListView.Items[0].Tag.ToString();
                int jobIdInt = int.Parse(jobid);
                
                Job.SetCurrentJob(jobIdInt);
            }
        }

        private bool shouldNextEnabled
        {
            get
            {
                // m_jobs is null before any valid database and empty when the database holds no
                // jobs; both cases keep Next disabled.
                if (m_jobs == null)
                    return false;
                if (m_jobs.Count == 0)
                    return false;
                return true;
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            Form02SelectJobAddEditJobForm dt = new Form02SelectJobAddEditJobForm();
            dt.ShowInTaskbar = false;
            dt.ShowDialog(this);
            if (dt.DialogResult == DialogResult.OK)
            {
                // The new job's fields are copied from the dialog; its enum values arrive as ints
                // and are cast back.
                Job j = Job.CreateNew();
                j.JobName = dt.JobName;
                j.Notes = dt.JobNotes;
                j.IsShowNotes = dt.isShowNote;
                j.MaximumErrors = dt.MaximumErrors;
                j.ProjectType = (ProjectType)dt.ProjectType;
                j.ProjectLanguage = (ProjectLanguage)dt.ProjectLanguage;
                j.ProjectVersion = (ProjectVersion)dt.ProjectVersion;          
               
                // Saved before checkJob rebuilds the list from JobCollection.GetJobList.
                CodeAuditorApplication.Instance.TrySave();

                ListViewItem item = jobListView.Items.Add(dt.JobName);
                item.SubItems.Add(dt.JobNotes);
                // checkJob clears and refills the list, so the rows shown afterwards come from the
                // job collection, not from the item added just above.
                checkJob();
                item.EnsureVisible();
                item.Selected = true;

                CodeAuditorConfiguration.CodeAuditorSettingDataSet.Args[0].Job = dt.JobName;
                // The last row is then selected, which holds the new job when the collection lists
                // it last.
                jobListView.Items[jobListView.Items.Count - 1].Selected = true;
                jobListView.Items[jobListView.Items.Count - 1].EnsureVisible();
            }
            dt.Dispose();
        }

        private void jobListView_DoubleClick(object sender, EventArgs e)
        {
            editItem();
        }
        private void editItem()
        {
            // Without a selection there is nothing to edit; a double-click on empty space ends
            // here.
            if (jobListView.SelectedItems.Count == 0)
                return;
            Form02SelectJobAddEditJobForm dt = new Form02SelectJobAddEditJobForm();            
            dt.IsEdit = true;
            // Name, notes and the show-notes flag come from the selected row's sub-items 0, 1 and
            // 4. The other fields come from the current job, which the selection handler keeps
            // matched to that row.
            dt.JobName = jobListView.SelectedItems[0].SubItems[0].Text;
            dt.JobNotes = jobListView.SelectedItems[0].SubItems[1].Text;
            dt.isShowNote = jobListView.SelectedItems[0].SubItems[4].Text == bool.TrueString;
            dt.MaximumErrors = Job.GetCurrentJob().MaximumErrors;
            dt.ProjectType = (int)Job.GetCurrentJob().ProjectType;                         
            dt.ProjectLanguage = (int) Job.GetCurrentJob().ProjectLanguage;                         
            dt.ProjectVersion = (int) Job.GetCurrentJob().ProjectVersion;

           
            dt.ShowInTaskbar = false;
            dt.ShowDialog(this);
            if (dt.DialogResult == DialogResult.OK)
            {                
                jobListView.SelectedItems[0].SubItems[0].Text = dt.JobName;
                jobListView.SelectedItems[0].SubItems[1].Text = dt.JobNotes;
                jobListView.SelectedItems[0].SubItems[4].Text = dt.isShowNote.ToString();

                Job.GetCurrentJob().JobName = dt.JobName;
                Job.GetCurrentJob().Notes = dt.JobNotes;
                Job.GetCurrentJob().IsShowNotes = dt.isShowNote;
                Job.GetCurrentJob().MaximumErrors = dt.MaximumErrors;
                Job.GetCurrentJob().ProjectType = (ProjectType)dt.ProjectType;
                // For any project type other than these five, language and version are reset to 0
                // before being stored, so only these types keep them.
                if (Job.GetCurrentJob().ProjectType != ProjectType.All &&
                    Job.GetCurrentJob().ProjectType != ProjectType.AllNet &&
                    Job.GetCurrentJob().ProjectType != ProjectType.WindowsForm &&
                    Job.GetCurrentJob().ProjectType != ProjectType.WebForm &&
                    Job.GetCurrentJob().ProjectType != ProjectType.ASPNetUpgrade)
                {
                    dt.ProjectLanguage = 0;                                              
                    dt.ProjectVersion = 0;                 
                }

                Job.GetCurrentJob().ProjectLanguage = (ProjectLanguage)dt.ProjectLanguage;                
                Job.GetCurrentJob().ProjectVersion = (ProjectVersion)dt.ProjectVersion;

                // Unless custom settings are active, the window title shows the job name, a dash,
                // then the product name and version string.
                if (!CodeAuditorConfiguration.Instance.isCustomSettings)
                {
                    this.Text = m_jobs[jobListView.SelectedIndices[0]].JobName + " - " + Application.ProductName + " " + CodeAuditorApplication.GetVersionString();
                }

            }
            // This save runs whether the dialog was accepted or cancelled.
            CodeAuditorApplication.Instance.TrySave();
            dt.Dispose();
        }
        private void editButton_Click(object sender, EventArgs e)
        {
            editItem();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (jobListView.SelectedItems.Count == 0)
                return;
            // The row index doubles as the position in m_jobs.
            Job j = m_jobs[jobListView.SelectedItems[0].Index];

            // When CanDeleteJob refuses, the message reports how many paths and rules the job
            // holds, and nothing is deleted.
            if (!j.CanDeleteJob())
            {
                List<CYVETO.CodeAuditor.Business.Path> pc = j.Paths;
                List<JobRule> jrc = j.JobRules;
                string msgWarning = "Unable to delete as related records. You need to first delete:" + Environment.NewLine + Environment.NewLine + "\t" + pc.Count + " paths" + Environment.NewLine + "\t" + jrc.Count + " rules";
                MessageBoxHelper.ShowWarning(this, msgWarning);
                return;
            }

            DialogResult dr = MessageBox.Show(this, "Are you sure you want to remove this job?", Application.ProductName + " " + new Version(Application.ProductVersion).ToString(2), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (dr == DialogResult.No)
                return;

            j = m_jobs[jobListView.SelectedItems[0].Index];
            // After the delete and save, checkJob rebuilds the list and reselects a job, so the
            // rows and m_jobs stay aligned.
            j.Delete();          
            CodeAuditorApplication.Instance.TrySave();
            checkJob();
        }

        private void jobListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes also fire with nothing selected as the old row is deselected, and
            // those are ignored. While the page is hidden, selectJobFromSettings sets the current
            // job itself.
            if (jobListView.SelectedItems.Count == 0)
                return;
            if (!this.Visible)
                return;
            
            SetSelectedCurrentJobRow();

            if (!CodeAuditorConfiguration.Instance.isCustomSettings)
            {
                this.Text = m_jobs[jobListView.SelectedIndices[0]].JobName + " - " + Application.ProductName + " " + CodeAuditorApplication.GetVersionString();
            }
            
        }

        private void SetSelectedCurrentJobRow()
        {
            // set Job
            if (CodeAuditorConfiguration.CodeAuditorSettingDataSet.Args.Count > 0)
            {
                // Writes the job name into the first Args row and makes the job whose id is in the
                // row's Tag current. For example, a Tag of "7" gives Job.SetCurrentJob(7).
                CodeAuditorConfiguration.CodeAuditorSettingDataSet.Args[0].Job = jobListView.SelectedItems[0].Text;

                //get Current Job Id
                String selectedJobIdString = jobListView.SelectedItems[0].Tag.ToString();
                int selectedJobIdInt = int.Parse(selectedJobIdString);

                Job.SetCurrentJob(selectedJobIdInt);
            }
            else
            {
                // With no Args row there is nowhere to record the job, so the settings file is
                // treated as malformed.
                throw new ApplicationException("Project File format is not correct, please reload CYVETO Code Auditor and save your file again.");
            }
        }
    }
}
