/*
 * Shows the add-in's options page and converts between its controls and the saved job options. On
 * construction it checks the settings and database files, reloads and version-checks the database
 * at the configured DbPath, then binds the saved job list into the job combo box. The Options
 * property reads and writes a string dictionary keyed JobName, ReportPath and Email, and reapplies
 * the default job selection after every write. The report folder is checked for existence when its
 * text box loses focus, after browsing and through ValidateOptions; a missing folder is only
 * flagged with an error icon, never rejected.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Common;
using CYVETO.HealthAuditor.Common;

namespace CYVETO.CodeAuditor.VSAddIn
{
    public class OptionsUI : AuditProviderOptionsPageBase, IOptionsPageBase
    {
        #region Component Designer generated code

        private Label lblEmailSeperator;
        private Panel panelEmail;
        private Label lblReportPathSeperator;
        private Panel panelReportPath;
        private Panel panelJobName;
        private PictureBox JobNamePictureBox;
        private PictureBox EmailPictureBox;
        private PictureBox ReportPathPictureBox;
        private Label lblEmail;
        private CheckBox EmailCheckBox;
        private Label lblReportPath;
        private Button btnReportBrowse;
        private Label lblReportPathDescription;
        private TextBox txtReportPath;
        private ComboBox JobNameComboBox;
        private Label lblJobNameDescription;
        private Label lblJobNameSeperator;
        private Label lbJobName;
        private Button btnRefresh;
        private CYVETO.Framework.WindowsUI.TipLabel tipLabel1;
        private FolderBrowserDialog PathBrowser;
        internal ErrorProvider ErrorProvider;
        private CheckBox chkIsLoggingUsage;
        private System.ComponentModel.IContainer components;

        public OptionsUI()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // These checks run before the reload below, which reads the database at the configured
            // DbPath.
            CommHelper.checksSettingFile();
            CommHelper.checksDatabaseFile();

            CodeAuditorApplication.Instance.ReloadDatabase(CodeAuditorConfiguration.Instance.DbPath);
            CodeAuditorApplication.Instance.ValidateDatabaseVersion(CodeAuditorConfiguration.Instance.DbPath, true);

            DataBind();

            // Email is offered only when the first Args row of the settings data set has
            // ShouldSendEmail set; otherwise the box is disabled and forced unchecked, so Options
            // then always reports Email as False.
            if (!CodeAuditorConfiguration.CodeAuditorSettingDataSet.Args[0].ShouldSendEmail)
            {
                EmailCheckBox.Enabled = false;
                EmailCheckBox.Checked = false;
            }
            else
                EmailCheckBox.Enabled = true;

            // If this changes the box's state, CheckedChanged fires and writes the same value
            // straight back to the configuration.
            chkIsLoggingUsage.Checked = CodeAuditorConfiguration.Instance.IsLogUsage;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsUI));
            this.EmailPictureBox = new System.Windows.Forms.PictureBox();
            this.ReportPathPictureBox = new System.Windows.Forms.PictureBox();
            this.JobNamePictureBox = new System.Windows.Forms.PictureBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblEmailSeperator = new System.Windows.Forms.Label();
            this.panelEmail = new System.Windows.Forms.Panel();
            this.tipLabel1 = new CYVETO.Framework.WindowsUI.TipLabel();
            this.EmailCheckBox = new System.Windows.Forms.CheckBox();
            this.lblReportPath = new System.Windows.Forms.Label();
            this.lblReportPathSeperator = new System.Windows.Forms.Label();
            this.panelReportPath = new System.Windows.Forms.Panel();
            this.btnReportBrowse = new System.Windows.Forms.Button();
            this.lblReportPathDescription = new System.Windows.Forms.Label();
            this.txtReportPath = new System.Windows.Forms.TextBox();
            this.panelJobName = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lbJobName = new System.Windows.Forms.Label();
            this.lblJobNameSeperator = new System.Windows.Forms.Label();
            this.JobNameComboBox = new System.Windows.Forms.ComboBox();
            this.lblJobNameDescription = new System.Windows.Forms.Label();
            this.PathBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.chkIsLoggingUsage = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.EmailPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReportPathPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.JobNamePictureBox)).BeginInit();
            this.panelEmail.SuspendLayout();
            this.panelReportPath.SuspendLayout();
            this.panelJobName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // EmailPictureBox
            // 
            this.EmailPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("EmailPictureBox.Image")));
            this.EmailPictureBox.Location = new System.Drawing.Point(8, 32);
            this.EmailPictureBox.Name = "EmailPictureBox";
            this.EmailPictureBox.Size = new System.Drawing.Size(32, 32);
            this.EmailPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.EmailPictureBox.TabIndex = 92;
            this.EmailPictureBox.TabStop = false;
            // 
            // ReportPathPictureBox
            // 
            this.ReportPathPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("ReportPathPictureBox.Image")));
            this.ReportPathPictureBox.Location = new System.Drawing.Point(8, 32);
            this.ReportPathPictureBox.Name = "ReportPathPictureBox";
            this.ReportPathPictureBox.Size = new System.Drawing.Size(32, 32);
            this.ReportPathPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ReportPathPictureBox.TabIndex = 91;
            this.ReportPathPictureBox.TabStop = false;
            // 
            // JobNamePictureBox
            // 
            this.JobNamePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("JobNamePictureBox.Image")));
            this.JobNamePictureBox.Location = new System.Drawing.Point(8, 32);
            this.JobNamePictureBox.Name = "JobNamePictureBox";
            this.JobNamePictureBox.Size = new System.Drawing.Size(32, 32);
            this.JobNamePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.JobNamePictureBox.TabIndex = 90;
            this.JobNamePictureBox.TabStop = false;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(0, 8);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(78, 13);
            this.lblEmail.TabIndex = 87;
            this.lblEmail.Text = "Email (optional)";
            // 
            // lblEmailSeperator
            // 
            this.lblEmailSeperator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEmailSeperator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEmailSeperator.Location = new System.Drawing.Point(0, 15);
            this.lblEmailSeperator.Name = "lblEmailSeperator";
            this.lblEmailSeperator.Size = new System.Drawing.Size(476, 2);
            this.lblEmailSeperator.TabIndex = 89;
            // 
            // panelEmail
            // 
            this.panelEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEmail.Controls.Add(this.tipLabel1);
            this.panelEmail.Controls.Add(this.EmailCheckBox);
            this.panelEmail.Controls.Add(this.lblEmail);
            this.panelEmail.Controls.Add(this.lblEmailSeperator);
            this.panelEmail.Controls.Add(this.EmailPictureBox);
            this.panelEmail.Location = new System.Drawing.Point(8, 192);
            this.panelEmail.Name = "panelEmail";
            this.panelEmail.Size = new System.Drawing.Size(480, 72);
            this.panelEmail.TabIndex = 88;
            // 
            // tipLabel1
            // 
            this.tipLabel1.Image = ((System.Drawing.Image)(resources.GetObject("tipLabel1.Image")));
            this.tipLabel1.Location = new System.Drawing.Point(400, 40);
            this.tipLabel1.Name = "tipLabel1";
            this.tipLabel1.Size = new System.Drawing.Size(23, 22);
            this.tipLabel1.TabIndex = 93;
            this.tipLabel1.Tip = "To enable this function, user need to setup \r\nEmail account in Code Auditor Wizard" +
                " Form.";
            // 
            // EmailCheckBox
            // 
            this.EmailCheckBox.AutoSize = true;
            this.EmailCheckBox.Location = new System.Drawing.Point(64, 40);
            this.EmailCheckBox.Name = "EmailCheckBox";
            this.EmailCheckBox.Size = new System.Drawing.Size(229, 17);
            this.EmailCheckBox.TabIndex = 0;
            this.EmailCheckBox.Text = "&Send email with generated report attached.";
            // 
            // lblReportPath
            // 
            this.lblReportPath.AutoSize = true;
            this.lblReportPath.Location = new System.Drawing.Point(0, 9);
            this.lblReportPath.Name = "lblReportPath";
            this.lblReportPath.Size = new System.Drawing.Size(110, 13);
            this.lblReportPath.TabIndex = 84;
            this.lblReportPath.Text = "Report Path (optional)";
            // 
            // lblReportPathSeperator
            // 
            this.lblReportPathSeperator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReportPathSeperator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblReportPathSeperator.Location = new System.Drawing.Point(0, 16);
            this.lblReportPathSeperator.Name = "lblReportPathSeperator";
            this.lblReportPathSeperator.Size = new System.Drawing.Size(476, 2);
            this.lblReportPathSeperator.TabIndex = 86;
            // 
            // panelReportPath
            // 
            this.panelReportPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelReportPath.Controls.Add(this.btnReportBrowse);
            this.panelReportPath.Controls.Add(this.lblReportPathDescription);
            this.panelReportPath.Controls.Add(this.txtReportPath);
            this.panelReportPath.Controls.Add(this.ReportPathPictureBox);
            this.panelReportPath.Controls.Add(this.lblReportPath);
            this.panelReportPath.Controls.Add(this.lblReportPathSeperator);
            this.panelReportPath.Location = new System.Drawing.Point(8, 88);
            this.panelReportPath.Name = "panelReportPath";
            this.panelReportPath.Size = new System.Drawing.Size(480, 96);
            this.panelReportPath.TabIndex = 85;
            // 
            // btnReportBrowse
            // 
            this.btnReportBrowse.Location = new System.Drawing.Point(400, 64);
            this.btnReportBrowse.Name = "btnReportBrowse";
            this.btnReportBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnReportBrowse.TabIndex = 2;
            this.btnReportBrowse.Text = "&Browse...";
            this.btnReportBrowse.Click += new System.EventHandler(this.ReportBrowseButton_Click);
            // 
            // lblReportPathDescription
            // 
            this.lblReportPathDescription.Location = new System.Drawing.Point(64, 32);
            this.lblReportPathDescription.Name = "lblReportPathDescription";
            this.lblReportPathDescription.Size = new System.Drawing.Size(352, 32);
            this.lblReportPathDescription.TabIndex = 1;
            this.lblReportPathDescription.Text = "Specify where to save the reports generated. Defaults to the Reports directory in" +
                " the application\'s folder.";
            // 
            // txtReportPath
            // 
            this.txtReportPath.Location = new System.Drawing.Point(64, 64);
            this.txtReportPath.Name = "txtReportPath";
            this.txtReportPath.Size = new System.Drawing.Size(328, 20);
            this.txtReportPath.TabIndex = 0;
            this.txtReportPath.Leave += new System.EventHandler(this.ReportPathTextBox_Leave);
            // 
            // panelJobName
            // 
            this.panelJobName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelJobName.Controls.Add(this.btnRefresh);
            this.panelJobName.Controls.Add(this.lbJobName);
            this.panelJobName.Controls.Add(this.lblJobNameSeperator);
            this.panelJobName.Controls.Add(this.JobNameComboBox);
            this.panelJobName.Controls.Add(this.lblJobNameDescription);
            this.panelJobName.Controls.Add(this.JobNamePictureBox);
            this.panelJobName.Location = new System.Drawing.Point(8, 8);
            this.panelJobName.Name = "panelJobName";
            this.panelJobName.Size = new System.Drawing.Size(480, 72);
            this.panelJobName.TabIndex = 82;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(400, 44);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 93;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lbJobName
            // 
            this.lbJobName.AutoSize = true;
            this.lbJobName.Location = new System.Drawing.Point(0, 8);
            this.lbJobName.Name = "lbJobName";
            this.lbJobName.Size = new System.Drawing.Size(55, 13);
            this.lbJobName.TabIndex = 92;
            this.lbJobName.Text = "Job Name";
            // 
            // lblJobNameSeperator
            // 
            this.lblJobNameSeperator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblJobNameSeperator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblJobNameSeperator.Location = new System.Drawing.Point(0, 15);
            this.lblJobNameSeperator.Name = "lblJobNameSeperator";
            this.lblJobNameSeperator.Size = new System.Drawing.Size(476, 2);
            this.lblJobNameSeperator.TabIndex = 91;
            // 
            // JobNameComboBox
            // 
            this.JobNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.JobNameComboBox.Location = new System.Drawing.Point(64, 44);
            this.JobNameComboBox.Name = "JobNameComboBox";
            this.JobNameComboBox.Size = new System.Drawing.Size(328, 21);
            this.JobNameComboBox.TabIndex = 2;
            // 
            // lblJobNameDescription
            // 
            this.lblJobNameDescription.AutoSize = true;
            this.lblJobNameDescription.Location = new System.Drawing.Point(64, 28);
            this.lblJobNameDescription.Name = "lblJobNameDescription";
            this.lblJobNameDescription.Size = new System.Drawing.Size(219, 13);
            this.lblJobNameDescription.TabIndex = 1;
            this.lblJobNameDescription.Text = "This specifies the full name of job to execute.";
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ErrorProvider.ContainerControl = this;
            // 
            // chkIsLoggingUsage
            // 
            this.chkIsLoggingUsage.AutoSize = true;
            this.chkIsLoggingUsage.Location = new System.Drawing.Point(8, 264);
            this.chkIsLoggingUsage.Name = "chkIsLoggingUsage";
            this.chkIsLoggingUsage.Size = new System.Drawing.Size(262, 17);
            this.chkIsLoggingUsage.TabIndex = 89;
            this.chkIsLoggingUsage.Text = "S&end information to CYVETO for product improvement";
            this.chkIsLoggingUsage.CheckedChanged += new System.EventHandler(this.chkIsLoggingUsage_CheckedChanged);
            // 
            // OptionsUI
            // 
            this.Controls.Add(this.chkIsLoggingUsage);
            this.Controls.Add(this.panelJobName);
            this.Controls.Add(this.panelEmail);
            this.Controls.Add(this.panelReportPath);
            this.Name = "OptionsUI";
            ((System.ComponentModel.ISupportInitialize)(this.EmailPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReportPathPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JobNamePictureBox)).EndInit();
            this.panelEmail.ResumeLayout(false);
            this.panelEmail.PerformLayout();
            this.panelReportPath.ResumeLayout(false);
            this.panelReportPath.PerformLayout();
            this.panelJobName.ResumeLayout(false);
            this.panelJobName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The dialog opens at the current text; the chosen folder is validated here because
        /// picking it in the dialog does not pass through the text box's Leave event.
        /// </summary>
        private void ReportBrowseButton_Click(object sender, EventArgs e)
        {
            PathBrowser.SelectedPath = txtReportPath.Text;
            if (PathBrowser.ShowDialog() == DialogResult.OK)
            {
                txtReportPath.Text = PathBrowser.SelectedPath;
                checkDirectoryExists(txtReportPath);
            }
        }

        #endregion
        /// <summary>
        /// The combo box shows each job's JobCount, while its SelectedValue is the JobName string
        /// that Options reads and writes; the validate call then supplies a default selection.
        /// </summary>
        private void DataBind()
        {
            JobNameComboBox.DataSource = JobCollection.GetJobList();
            JobNameComboBox.DisplayMember = "JobCount";
            JobNameComboBox.ValueMember = "JobName";

            validateJobNameComboBox();
        }

        public StringDictionary Options
        {
            get
            {
                StringDictionary settings = new StringDictionary();

                // With an empty job list or no selection, SelectedValue is not a string, so the
                // job name becomes an empty string.
                if (!(JobNameComboBox.SelectedValue is string))
                    settings["JobName"] = string.Empty;
                else
                    settings["JobName"] = JobNameComboBox.SelectedValue as string;

                settings["ReportPath"] = txtReportPath.Text;
                // Stored as the bool's text, "True" or "False", which the setter compares against
                // exactly.
                settings["Email"] = EmailCheckBox.Checked.ToString();

                return settings;
            }
            set
            {
                // Whatever selection this produces, the validate call below selects the first job
                // if no string value ends up selected.
                JobNameComboBox.SelectedValue = value["JobName"];
                txtReportPath.Text = value["ReportPath"];
                // StringDictionary returns null for a missing key, which compares unequal and
                // leaves the box unchecked; the compare is case-sensitive, so only the exact text
                // "True" checks it.
                EmailCheckBox.Checked = string.Equals(value["Email"], "True");

                validateJobNameComboBox();
            }
        }

        /// <summary>
        /// Only marks the text box through the error provider; it neither throws nor returns a
        /// result.
        /// </summary>
        public void ValidateOptions()
        {
            checkDirectoryExists(txtReportPath);
        }

        /// <summary>
        /// A string selection is kept; with no selection and at least one job, the first job is
        /// selected; with an empty list nothing changes.
        /// </summary>
        private void validateJobNameComboBox()
        {
            if (!(JobNameComboBox.SelectedValue is string) && JobNameComboBox.Items.Count >= 1)
                JobNameComboBox.SelectedIndex = 0;
        }

        private void ReportPathTextBox_Leave(object sender, EventArgs e)
        {
            checkDirectoryExists(txtReportPath);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            DataBind();
        }

        private void checkDirectoryExists(TextBox textBox)
        {
            // An empty path is accepted and clears any error; a non-empty path that is not an
            // existing folder gets an icon left of the box. Setting an empty message removes the
            // icon.
            if (textBox.Text != "" && !System.IO.Directory.Exists(textBox.Text))
            {
                ErrorProvider.SetIconAlignment(textBox, ErrorIconAlignment.MiddleLeft);
                ErrorProvider.SetError(textBox, "Directory not found.");
            }
            else
                ErrorProvider.SetError(textBox, "");
        }

        private void chkIsLoggingUsage_CheckedChanged(object sender, EventArgs e)
        {
            // Written straight to the shared configuration rather than through the Options
            // dictionary.
            CodeAuditorConfiguration.Instance.IsLogUsage = chkIsLoggingUsage.Checked;
        }
    }
}
