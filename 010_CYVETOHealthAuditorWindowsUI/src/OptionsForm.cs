/*
 * Shows one reused dialog whose tab control keeps three designer tabs (Projects To Scan, Options,
 * About) and inserts one tab per audit provider between the first tab and Options. Load does
 * one-time setup once, then on every showing refreshes the project list and reads each provider
 * tab's saved options from the solution XML. OK writes the check boxes, provider options and scan
 * list back through Configuration. Check Now saves the current state, tears down the provider
 * tabs, reloads the provider DLLs and rebuilds and reloads the tabs. Closing only hides the form,
 * so the same instance and its tabs survive between showings.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;

using Microsoft.ApplicationBlocks.ExceptionManagement;
using CYVETO.Framework.WindowsUI;

using CYVETO.HealthAuditor.Business;
using CYVETO.HealthAuditor.Common;

namespace CYVETO.HealthAuditor.WindowsUI
{
    using Common = CYVETO.HealthAuditor.Business.Common;

    /// <summary>
    /// Every provider-tab loop below assumes provider tabs sit at indices 1 through TabCount -
    /// DefaultTabPage, with the three designer tabs around them.
    /// </summary>
    public class OptionsForm : BaseForm
    {
        /// <summary>
        /// Raised around a tool refresh so a subscriber can remove and later re-add toolbar buttons
        /// for audit providers.
        /// </summary>
        public delegate void RefreshToolbarDelegate();
        public event RefreshToolbarDelegate RemoveAuditProvidersButtonEvent;
        public event RefreshToolbarDelegate AddAuditProvidersButtonEvent;
       
        private HeaderBar headerBar1;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage tabPageProjectsToScan;
        private System.Windows.Forms.TabPage tabPageOptions;
        private System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.TabPage tabPageAbout;
        private ProjectsToScan projectsToScanTabContent;
        private AboutCYVETOHealthAuditor aboutCYVETOHealthAuditor1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox alwaysShowCheckBox;
        private System.ComponentModel.IContainer components;
        private ApplicableTools applicableTools1;
        private System.Windows.Forms.Button checkNowButton;
        private System.Windows.Forms.CheckBox checkUpdatesCheckBox;
        private PictureBox versionPictureBox;
        private ToolTip versionToolTip;

        #region Constructor
        private string _SolutionName;
        private Project[] _Projects;
        private VSVersion _VSVersion;
        private bool _HasSolutionFile;
        private string _SolutionPath;

        /// <summary>
        /// Created lazily by GetInstance and kept for the process, because FormClosing hides the
        /// form instead of disposing it.
        /// </summary>
        private static OptionsForm _OptionsForm;

        /// <summary>
        /// Count of designer tabs, so TabCount minus this is the number of provider tabs (5 tabs
        /// gives 2 providers).
        /// </summary>
        private readonly int DefaultTabPage = 3;
        /// <summary>
        /// Index of the first provider tab, right after Projects To Scan.
        /// </summary>
        private readonly int ContentTabPageStartFrom = 1;

        public OptionsForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Load passes only the file name without extension to the project list, so a full path
        /// here shows as just its name.
        /// </summary>
        public string SolutionName
        {
            get
            {
                return _SolutionName;
            }
            set
            {
                _SolutionName = value;
            }
        }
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

        public VSVersion VSVersion
        {
            get
            {
                return _VSVersion;
            }
            set
            {
                _VSVersion = value;
            }
        }

        public bool HasSolutionFile
        {
            get
            {
                return _HasSolutionFile;
            }
            set
            {
                _HasSolutionFile = value;
            }
        }

        /// <summary>
        /// refreshTools loads saved provider options only when this is non-empty and otherwise
        /// disables the provider tabs.
        /// </summary>
        public string SolutionPath
        {
            get
            {
                return _SolutionPath;
            }

            set
            {
                _SolutionPath = value;
            }
        }
        
        /// <summary>
        /// Returns the same form on every call, creating it on first access.
        /// </summary>
        public static OptionsForm GetInstance
        {
            get
            {
                if (_OptionsForm == null) _OptionsForm = new OptionsForm();
                return _OptionsForm;
            }
        }
        #endregion

        #region Dispose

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
        #endregion
        
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.headerBar1 = new CYVETO.HealthAuditor.WindowsUI.HeaderBar();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.tabPageProjectsToScan = new System.Windows.Forms.TabPage();
            this.alwaysShowCheckBox = new System.Windows.Forms.CheckBox();
            this.projectsToScanTabContent = new CYVETO.HealthAuditor.WindowsUI.ProjectsToScan();
            this.tabPageOptions = new System.Windows.Forms.TabPage();
            this.checkNowButton = new System.Windows.Forms.Button();
            this.checkUpdatesCheckBox = new System.Windows.Forms.CheckBox();
            this.applicableTools1 = new CYVETO.HealthAuditor.WindowsUI.ApplicableTools();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPageAbout = new System.Windows.Forms.TabPage();
            this.aboutCYVETOHealthAuditor1 = new CYVETO.HealthAuditor.WindowsUI.AboutCYVETOHealthAuditor();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.versionPictureBox = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.versionLabel = new System.Windows.Forms.Label();
            this.versionToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mainTabControl.SuspendLayout();
            this.tabPageProjectsToScan.SuspendLayout();
            this.tabPageOptions.SuspendLayout();
            this.tabPageAbout.SuspendLayout();
            this.Panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.versionPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // headerBar1
            // 
            this.headerBar1.BackColor = System.Drawing.Color.White;
            this.headerBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerBar1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.headerBar1.Location = new System.Drawing.Point(0, 0);
            this.headerBar1.Name = "headerBar1";
            this.headerBar1.Size = new System.Drawing.Size(536, 100);
            this.headerBar1.TabIndex = 0;
            // 
            // mainTabControl
            // 
            this.mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mainTabControl.Controls.Add(this.tabPageProjectsToScan);
            this.mainTabControl.Controls.Add(this.tabPageOptions);
            this.mainTabControl.Controls.Add(this.tabPageAbout);
            this.mainTabControl.Location = new System.Drawing.Point(8, 112);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(520, 320);
            this.mainTabControl.TabIndex = 39;
            // 
            // tabPageProjectsToScan
            // 
            this.tabPageProjectsToScan.Controls.Add(this.alwaysShowCheckBox);
            this.tabPageProjectsToScan.Controls.Add(this.projectsToScanTabContent);
            this.tabPageProjectsToScan.Location = new System.Drawing.Point(4, 22);
            this.tabPageProjectsToScan.Name = "tabPageProjectsToScan";
            this.tabPageProjectsToScan.Size = new System.Drawing.Size(512, 294);
            this.tabPageProjectsToScan.TabIndex = 1;
            this.tabPageProjectsToScan.Text = "Projects To Scan";
            // 
            // alwaysShowCheckBox
            // 
            this.alwaysShowCheckBox.Location = new System.Drawing.Point(16, 272);
            this.alwaysShowCheckBox.Name = "alwaysShowCheckBox";
            this.alwaysShowCheckBox.Size = new System.Drawing.Size(232, 24);
            this.alwaysShowCheckBox.TabIndex = 1;
            this.alwaysShowCheckBox.Text = "&Always show this before audit process.";
            // 
            // projectsToScanTabContent
            // 
            this.projectsToScanTabContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.projectsToScanTabContent.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.projectsToScanTabContent.Location = new System.Drawing.Point(0, 0);
            this.projectsToScanTabContent.Name = "projectsToScanTabContent";
            this.projectsToScanTabContent.Projects = null;
            this.projectsToScanTabContent.Size = new System.Drawing.Size(512, 280);
            this.projectsToScanTabContent.SolutionName = "";
            this.projectsToScanTabContent.TabIndex = 0;
            // 
            // tabPageOptions
            // 
            this.tabPageOptions.Controls.Add(this.checkNowButton);
            this.tabPageOptions.Controls.Add(this.checkUpdatesCheckBox);
            this.tabPageOptions.Controls.Add(this.applicableTools1);
            this.tabPageOptions.Controls.Add(this.label10);
            this.tabPageOptions.Location = new System.Drawing.Point(4, 22);
            this.tabPageOptions.Name = "tabPageOptions";
            this.tabPageOptions.Size = new System.Drawing.Size(512, 294);
            this.tabPageOptions.TabIndex = 2;
            this.tabPageOptions.Text = "Options";
            this.tabPageOptions.Visible = false;
            // 
            // checkNowButton
            // 
            this.checkNowButton.Location = new System.Drawing.Point(394, 248);
            this.checkNowButton.Name = "checkNowButton";
            this.checkNowButton.Size = new System.Drawing.Size(75, 23);
            this.checkNowButton.TabIndex = 35;
            this.checkNowButton.Text = "&Check Now";
            this.checkNowButton.Click += new System.EventHandler(this.checkNowButton_Click);
            // 
            // checkUpdatesCheckBox
            // 
            this.checkUpdatesCheckBox.AutoSize = true;
            this.checkUpdatesCheckBox.Location = new System.Drawing.Point(24, 252);
            this.checkUpdatesCheckBox.Name = "checkUpdatesCheckBox";
            this.checkUpdatesCheckBox.Size = new System.Drawing.Size(180, 17);
            this.checkUpdatesCheckBox.TabIndex = 34;
            this.checkUpdatesCheckBox.Text = "Check for updates &automatically";
            // 
            // applicableTools1
            // 
            this.applicableTools1.Location = new System.Drawing.Point(16, 32);
            this.applicableTools1.Name = "applicableTools1";
            this.applicableTools1.Size = new System.Drawing.Size(488, 216);
            this.applicableTools1.TabIndex = 33;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(8, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(208, 16);
            this.label10.TabIndex = 32;
            this.label10.Text = "Check For Updates";
            // 
            // tabPageAbout
            // 
            this.tabPageAbout.Controls.Add(this.aboutCYVETOHealthAuditor1);
            this.tabPageAbout.Location = new System.Drawing.Point(4, 22);
            this.tabPageAbout.Name = "tabPageAbout";
            this.tabPageAbout.Size = new System.Drawing.Size(512, 294);
            this.tabPageAbout.TabIndex = 0;
            this.tabPageAbout.Text = "About";
            this.tabPageAbout.Visible = false;
            // 
            // aboutCYVETOHealthAuditor1
            // 
            this.aboutCYVETOHealthAuditor1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aboutCYVETOHealthAuditor1.Location = new System.Drawing.Point(0, 0);
            this.aboutCYVETOHealthAuditor1.Name = "aboutCYVETOHealthAuditor1";
            this.aboutCYVETOHealthAuditor1.Size = new System.Drawing.Size(520, 264);
            this.aboutCYVETOHealthAuditor1.TabIndex = 0;
            // 
            // Panel2
            // 
            this.Panel2.Controls.Add(this.versionPictureBox);
            this.Panel2.Controls.Add(this.btnOK);
            this.Panel2.Controls.Add(this.btnCancel);
            this.Panel2.Controls.Add(this.versionLabel);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Panel2.Location = new System.Drawing.Point(0, 439);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(536, 56);
            this.Panel2.TabIndex = 40;
            // 
            // versionPictureBox
            // 
            this.versionPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.versionPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.versionPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("versionPictureBox.Image")));
            this.versionPictureBox.Location = new System.Drawing.Point(8, 16);
            this.versionPictureBox.Name = "versionPictureBox";
            this.versionPictureBox.Size = new System.Drawing.Size(24, 24);
            this.versionPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.versionPictureBox.TabIndex = 39;
            this.versionPictureBox.TabStop = false;
            this.versionToolTip.SetToolTip(this.versionPictureBox, "Latest version installed.");
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(372, 16);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 31;
			this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(452, 16);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 32;
			this.btnCancel.Text = "Cancel";
            // 
            // versionLabel
            // 
            this.versionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.versionLabel.BackColor = System.Drawing.SystemColors.Control;
            this.versionLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.versionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.versionLabel.Location = new System.Drawing.Point(40, 20);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.versionLabel.Size = new System.Drawing.Size(96, 17);
            this.versionLabel.TabIndex = 29;
            this.versionLabel.Tag = "Version {0}";
            this.versionLabel.Text = "Version {0}";
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(536, 495);
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.headerBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options – CYVETO Health Auditor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionsForm_FormClosing);
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.mainTabControl.ResumeLayout(false);
            this.tabPageProjectsToScan.ResumeLayout(false);
            this.tabPageOptions.ResumeLayout(false);
            this.tabPageOptions.PerformLayout();
            this.tabPageAbout.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.versionPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties
        /// <summary>
        /// Matched against tab captions by FocusTabPage and cleared once a tab is selected, so it
        /// applies to one showing only.
        /// </summary>
        public string TabPageToFocus
        {
            get
            {
                return _TabPageToFocus;
            }
            set
            {
                _TabPageToFocus = value;
            }
        }
        #endregion

        #region FocusTabPage
        /// <summary>
        /// Selects the tab whose caption equals TabPageToFocus, or the first tab when none is
        /// requested; if the caption matches no tab, the selection and the request are both left
        /// unchanged.
        /// </summary>
        private void FocusTabPage()
        {
            if (!string.IsNullOrEmpty(this.TabPageToFocus))
            {
                foreach (TabPage tp in mainTabControl.TabPages)
                {
                    if (tp.Text == this.TabPageToFocus)
                    {
                        mainTabControl.SelectedTab = tp;
                        this.TabPageToFocus = string.Empty;
                        break;
                    }
                }
            }
            else
            {
                mainTabControl.SelectedTab = mainTabControl.TabPages[0];
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Runs on every showing of the reused form; only the block guarded by hasLoaded runs once.
        /// </summary>
        private void OptionsForm_Load(object sender, System.EventArgs e)
        {
            // Guarded because repeating it would append the version to the title again, add
            // duplicate provider tabs and subscribe the check-box handler twice.
            if (!hasLoaded)
            {
                this.Text += " " + Common.ProductVersion;

                // The label still holds the "Version {0}" template only on first load; after
                // formatting, the placeholder is gone.
                versionLabel.Text = String.Format(versionLabel.Text, Common.ProductVersion);
                
                loadOptionsTabUI();
                alwaysShowCheckBox.Checked = Configuration.ShouldShowProjectsToScan;
                checkUpdatesCheckBox.Checked = Configuration.ShouldAutomaticCheckForUpdates;
                // Showing the Options tab once creates the tool list (ApplicableTools builds its
                // rows on Load), which CheckAll below fills in.
                {
                    mainTabControl.SelectedTab = tabPageOptions;
                    mainTabControl.SelectedTab = tabPageProjectsToScan;
                }
                projectsToScanTabContent.ItemCheckBoxCheckedChanged += new ProjectsToScan.ItemCheckBoxCheckedChangedHandler(projectsToScanTabContent_ItemCheckBoxCheckedChanged);

                // Passes the saved auto-check setting so tools are checked for updates at first
                // load only when the user enabled it.
                applicableTools1.CheckAll(Configuration.ShouldAutomaticCheckForUpdates);

                hasLoaded = true;
            }

            // A non-empty solution XML file name means a solution is open, so the project list is
            // rebuilt from the current Projects each time.
            if (!string.IsNullOrEmpty(Configuration.SolutionXmlFilename))
            {
                projectsToScanTabContent.SolutionName = Path.GetFileNameWithoutExtension(this.SolutionName);
                projectsToScanTabContent.Projects = this.Projects;
                projectsToScanTabContent.RefreshProjectsToScanList();
                for (int i = 1; i <= mainTabControl.TabCount - DefaultTabPage; i++)
                {
                    mainTabControl.TabPages[i].Controls[0].Enabled = true;
                }
                // Saved provider options are read only when the solution XML already exists;
                // otherwise the option pages keep their defaults.
                if (Common.IsSolutionXmlExists())
                {
                    LoadOptionsTabSettings();

                }
            }
            else
            {
                // With no solution there is nothing to save to, so provider pages are disabled.
                projectsToScanTabContent.SolutionName = "(no solution)";
                DisableAuditProvidersTabPages();
            }

            // In audit mode OK becomes Start and stays disabled until at least one project is
            // checked, e.g. 0 checked gives disabled, 2 gives enabled.
            if (this.IsAuditMode)
            {
                btnOK.Text = "&Start";
                btnOK.Enabled = (projectsToScanTabContent.TotalSelectedCheckBoxes > 0) ? true : false;
            }
            else
            {
                btnOK.Text = "OK";
                btnOK.Enabled = true;
            }

            FocusTabPage();
        }

        /// <summary>
        /// Keeps the Start button's enabled state in step with the project count as boxes are
        /// ticked; outside audit mode OK is always enabled.
        /// </summary>
        private void projectsToScanTabContent_ItemCheckBoxCheckedChanged(object sender, System.EventArgs e)
        {
            if (this.IsAuditMode)
            {
                CheckBox chkBox = (CheckBox)sender;
                if (projectsToScanTabContent.TotalSelectedCheckBoxes == 0)
                {
                    btnOK.Enabled = false;
                }
                else
                {
                    btnOK.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Asks every loaded provider for its option pages and adds a tab for each provider that
        /// returns at least one page; a provider that throws is reported and skipped, so the others
        /// still get tabs.
        /// </summary>
        private void loadOptionsTabUI()
        {
            AuditProviderOptionsPageBase[] controls = null;
            foreach (IAuditProvider auditProvider in AuditProviderHelper.AuditProviders)
            {
                try
                {
                    controls = auditProvider.GetUIControls();
                    if (controls.Length > 0)
                    {
                        addTab(controls, auditProvider.AuditProviderName);
                    }
                }
                catch (Exception ex)
                {
                    // Providers recognised by Common.IsCYVETOAuditProvider get a generic message
                    // with the exception published; for any other provider the exception goes into
                    // the message itself.
                    if (Common.IsCYVETOAuditProvider(auditProvider))
                    {
                        Common.ShowAuditProviderErrorMessage(auditProvider.AuditProviderName);
                        ExceptionManager.Publish(ex);
                    }
                    else
                    {
                        Common.ShowAuditProviderErrorMessage(auditProvider.AuditProviderName, ex);
                    }
                }
            }
        }

        /// <summary>
        /// One page fills the tab directly; several pages are wrapped in a MultiPage, and only
        /// pages with ShouldDock set are stretched inside it.
        /// </summary>
        private void addTab(AuditProviderOptionsPageBase[] optionsPage, string tabName)
        {
            TabPage tabPage = new TabPage(tabName);
			         
            if (optionsPage.Length == 1)
            {
                optionsPage[0].Dock = DockStyle.Fill;
                tabPage.Controls.Add(optionsPage[0]);
            }
            else
            {
                MultiPage multiPage = new MultiPage();
                for (int i = 0; i < optionsPage.Length; i++)
                {
                    if (optionsPage[i].ShouldDock)
                    {
                        optionsPage[i].Dock = DockStyle.Fill;
                    }
                    multiPage.AddPage(optionsPage[i]);
                }
                multiPage.Dock = DockStyle.Fill;
                tabPage.Controls.Add(multiPage);
            }

            tabPage.Dock = DockStyle.Fill;
            // Inserts after the provider tabs already added: with 3 tabs the first goes to index
            // 1, with 4 the next goes to index 2, so Options and About stay last.
            int location = (mainTabControl.TabCount - DefaultTabPage) + ContentTabPageStartFrom;
            mainTabControl.TabPages.Insert(location,tabPage);
        }

        /// <summary>
        /// Saves with the message suppressed in audit mode and allowed otherwise; any exception is
        /// published, not shown.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                Configuration.ShouldAutomaticCheckForUpdates = checkUpdatesCheckBox.Checked;

                if (this.IsAuditMode)
                {
                    this.SaveOptionsForm(this.projectsToScanTabContent, true);
                }
                else
                {
                    this.SaveOptionsForm(this.projectsToScanTabContent, false);
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
            // Set to OK even when saving threw, since the hidden singleton needs a result the
            // caller can read.
            this.SingletonDialogResult = DialogResult.OK;
        }
        #endregion

        #region OnRefreshVS
        /// <summary>
        /// Result of the last OK click on this reused instance.
        /// </summary>
        public DialogResult SingletonDialogResult;
        private string _TabPageToFocus;
       
        /// <summary>
        /// Set by the caller before showing; switches OK to Start and suppresses the save message.
        /// </summary>
        public bool IsAuditMode;

        /// <summary>
        /// False until the first Load completes.
        /// </summary>
        private bool hasLoaded;

        /// <summary>
        /// Forces an update check regardless of the automatic setting, and rebuilds the provider
        /// tabs only if the check reports changed tools, then clears that flag.
        /// </summary>
        private void checkNowButton_Click(object sender, EventArgs e)
        {
            try
            {
                applicableTools1.CheckAll(true);

                if (applicableTools1.ToolsChanged)
                {
                    refreshTools();
                    applicableTools1.ResetToolsChanged();
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }

        /// <summary>
        /// Saves before rebuilding because the provider tabs holding the current options are about
        /// to be removed.
        /// </summary>
        private void refreshTools()
        {
            using (SetWaitCursor sc = new SetWaitCursor())
            {
                if (!string.IsNullOrEmpty(Configuration.SolutionScanListXmlFilename))
                {
                    Configuration.WriteProjectsToScanXml(Configuration.SolutionScanListXmlFilename, this.projectsToScanTabContent.ProjectsToScanDataTable);
                }

                if (!string.IsNullOrEmpty(Configuration.SolutionXmlFilename))
                {
                    if (!Common.IsSolutionXmlExists())
                    {
                        Common.CreateEmptyXml(Configuration.SolutionXmlFilename);
                    }
                    SaveOptionsTabSettings();

                }

                // Both toolbar events are invoked directly, so each needs a subscriber before this
                // method runs.
                this.RemoveAuditProvidersButtonEvent();

                // Old tabs are cleared before RefreshDlls and loadOptionsTabUI, so the rebuilt set
                // contains only the reloaded providers.
                ClearAuditProvidersTab();
                AuditProviderHelper.RefreshDlls();
                this.loadOptionsTabUI();
                this.TabPageToFocus = "Options";
                FocusTabPage();
                this.Refresh();

                this.AddAuditProvidersButtonEvent();

                if (!string.IsNullOrEmpty(this.SolutionPath))
                {
                    if (Common.IsSolutionXmlExists())
                    {
                        LoadOptionsTabSettings(); 
                         
                    }
                }
                else
                {
                    DisableAuditProvidersTabPages();
                }

                // Rebuilds the project list only when a scan-list file is configured, matching the
                // save at the top.
                if (!string.IsNullOrEmpty(Configuration.SolutionScanListXmlFilename))
                {
                    projectsToScanTabContent.RefreshProjectsToScanList();
                }
            }
        }

        /// <summary>
        /// Cancelling the close and hiding keeps this singleton usable for the next ShowDialog.
        /// </summary>
        private void OptionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }


        #endregion

        /// <summary>
        /// Reads each provider tab's saved options into its page and validates them; pages with no
        /// options are skipped.
        /// </summary>
        private void LoadOptionsTabSettings()
        {
            for (int i = 1; i <= mainTabControl.TabCount - DefaultTabPage; i++)
            {
                TabPage tabPage = mainTabControl.TabPages[i];
                // The first control is either a single options page or the MultiPage wrapper, and
                // it must implement IOptionsPageBase, else the cast throws InvalidCastException.
                IOptionsPageBase ctrl = (IOptionsPageBase)tabPage.Controls[0];

                if (ctrl.Options != null && ctrl.Options.Count > 0)
                {
                    // Spaces are removed to form the settings key, so a tab titled "My Tool" is
                    // stored under "MyTool"; the save path uses the same key.
                    string tabName = tabPage.Text.Replace(" ", "");
                    StringDictionary options = Common.GetOptionsItemSettings(tabName, ctrl);
                    ctrl.Options = options;
                    ctrl.ValidateOptions();
                }
            }
        }

        /// <summary>
        /// Writes each provider tab's options under the same space-stripped key that
        /// LoadOptionsTabSettings reads.
        /// </summary>
        private void SaveOptionsTabSettings()
        {
            for (int i = 1; i <= mainTabControl.TabCount - DefaultTabPage; i++)
            {
                TabPage tabPage = mainTabControl.TabPages[i];
                IOptionsPageBase ctrl = (IOptionsPageBase)tabPage.Controls[0];
                if (ctrl.Options != null && ctrl.Options.Count > 0)
                {
                    string tabName = tabPage.Text.Replace(" ", "");
                    Configuration.SaveTabSettings(tabName, ctrl.Options);
                }
            }
        }

        /// <summary>
        /// Saved only when a solution XML file name is set; without one, only the always-show flag
        /// is written.
        /// </summary>
        private void SaveOptionsForm(ProjectsToScan projectsToScanTabContent, bool noMessage)
        {
            Configuration.ShouldShowProjectsToScan = this.alwaysShowCheckBox.Checked;

            if (!string.IsNullOrEmpty(Configuration.SolutionXmlFilename))
            {
                try
                {
                    bool hasCreatedXml = false;
                    // Missing settings files are created empty so the writes after this block have
                    // a file to update.
                    if (!Common.IsSolutionXmlExists())
                    {
                        Common.CreateEmptyXml(Configuration.SolutionXmlFilename);
                        hasCreatedXml = true;
                    }

                    if (!Common.IsSolutionScanListXmlExists())
                    {
                        Common.CreateEmptyXml(Configuration.SolutionScanListXmlFilename);
                        hasCreatedXml = true;
                    }

                    // Shows where settings live only the first time a file is created, and never
                    // in audit mode.
                    if (hasCreatedXml && !noMessage)
                    {
                         System.Windows.Forms.MessageBox.Show("Options successfully saved.\n\nNote: They are stored in:\n* " + Configuration.SolutionXmlFilename + "\n* " + Configuration.SolutionScanListXmlFilename, Common.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (SecurityException se)
                {
                    Common.ShowErrorMessage(se);
                }
                catch (IOException ioe)
                {
                    Common.ShowErrorMessage(ioe);
                }

                // Runs after the try block, so the tab settings and scan list are still written
                // after a security or IO error was shown.
                SaveOptionsTabSettings();
                Configuration.WriteProjectsToScanXml(Configuration.SolutionScanListXmlFilename, projectsToScanTabContent.ProjectsToScanDataTable);
            }


        }

        private void ClearAuditProvidersTab()
        {
            // The count is taken before the loop because each RemoveAt shrinks TabCount; removing
            // at index 1 repeatedly drops every provider tab, e.g. 5 tabs loses 2.
            int totalItems = mainTabControl.TabCount - DefaultTabPage;

            for (int i = 1; i <= totalItems; i++)
            {
                mainTabControl.TabPages.RemoveAt(ContentTabPageStartFrom);
            }

        }

        /// <summary>
        /// Disables the first control on each provider tab, leaving the tab itself selectable.
        /// </summary>
        private void DisableAuditProvidersTabPages()
        {
            for (int i = 1; i <= mainTabControl.TabCount - DefaultTabPage; i++)
            {
                mainTabControl.TabPages[i].Controls[0].Enabled = false;
            }
        }

    }
}
