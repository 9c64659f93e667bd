/*
 * Lets the user choose what a scan covers, validates the entry, and writes it into a Path record
 * of the current job. A drop-down holds the scan types, and its change handler shows one input
 * panel per type; when a record is held, that handler also writes the chosen type back into it.
 * The CurrentPath setter copies an existing record's fields into the matching panel. The Load
 * handler fills the drop-down and restores the exception choice in edit mode. The OK handler
 * validates and then calls SavePath, which creates or updates the record and, for solutions,
 * rewrites its project rows. Most checks are skipped while the dirty checker reports no edits, and
 * the chosen project list lives in a field until SavePath stores it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;
using System.Text.RegularExpressions;
using CYVETO.Framework.WindowsUI;
using CYVETO.CodeAuditor.Business;
using System.IO;
using CYVETO.CodeAuditor.REWizard;
using System.Data;

namespace CYVETO.CodeAuditor.WindowsUI
{
	/// <summary>
	/// Summary description for Form03SelectFilesPathToScanForm.
	/// </summary>
	public class Form03SelectFilesPathToScanForm : CYVETO.Framework.WindowsUI.BaseForm
	{
        private Button okButton;
        private Button cancelButton;
        private TextBox txtPathException;
        private Button testUrlButton;
        private TextBox urlTextBox;
        private Label lblUrl;
        private ErrorProvider errorp;
        private Label label2;
        private TextBox fileLocationTextBox;
        private Label labelOtherFileTypesDescription;
        private TextBox urlLocationTextBox;
        private CheckBox urlSubFoldersCheckBox;
        private Label labelWebFolderOrFile;
        private Button fileBrowseButton;
        private Button urlBrowseButton;
        private Button editRegexButton;
        private ComboBox comboBoxScanType;
        private Panel panelOtherFile;
        private Panel panelProject;
        private Panel panelWeb;
        private CheckBox folderSubFoldersCheckBox;
        private Button folderBrowseButton;
        private TextBox folderLocationTextBox;
        private Panel panelFolder;
        private Label labelFolder;
        private Label label6;
        private Panel panelException;
        private Label labelException;
        private Label label1;
        private Label label3;
        private Label label4;
        private RadioButton ExcludeRegexRadioButton;
        private RadioButton ScanAllFilesRadioButton;
        private LinkLabel kbLinkLabel;
        private TextBox vsLocationTextBox;
        private Button vsBrowseButton;
        private Button selectProjectsButton;
        private TextBox selectedProjectsTextBox;
        /// <summary>
        /// Path type captured when CurrentPath is set. The Cancel handler writes it back, because
        /// the drop-down change handler overwrites the record's type whenever the user tries
        /// another option.
        /// </summary>
        private CYVETO.CodeAuditor.Business.PathTypes m_oOrginalPathType;
        /// <summary>
        /// Record being edited or created. It stays null for a new entry until SavePath creates it,
        /// and the drop-down handler writes the selected type into it whenever it is non-null.
        /// </summary>
        private CYVETO.CodeAuditor.Business.Path m_oCurrentPath;
        /// <summary>
        /// Job the form last initialised for. OnLoad compares it with the current job and returns
        /// early for the same job.
        /// </summary>
        private CYVETO.CodeAuditor.Business.Job m_oJob;
        /// <summary>
        /// Set from outside through IsEditMode. It decides whether SavePath creates a new record or
        /// updates the given one, whether Cancel deletes or restores, and whether an unchanged form
        /// skips validation.
        /// </summary>
        private bool m_bEditMode = false;
        /// <summary>
        /// New Solution selected - default to select all projects
        /// </summary>
        private bool newSolutionSelectAll = false;
        /// <summary>
        /// Last solution path seen by the Leave handler, so that leaving the box with unchanged
        /// text doesn't reset the project choice.
        /// </summary>
        private string currentVSLocation;
        /// <summary>
        /// Project names picked in the project dialog during this session. Null means nothing was
        /// picked, and saveSelectedProjects then takes every project in the solution.
        /// </summary>
        private ArrayList selectedProjectList;
        /// <summary>
        /// Tracks whether the boxes enabled for dirty checking changed since Start. Validation and
        /// the Leave handlers skip their checks while it reports clean.
        /// </summary>
        private BillysDirtyChecker.DirtyChecker dirtyChecker1;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		#region Public Interface
		public Form03SelectFilesPathToScanForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.txtPathException = new System.Windows.Forms.TextBox();
            this.testUrlButton = new System.Windows.Forms.Button();
            this.urlTextBox = new System.Windows.Forms.TextBox();
            this.lblUrl = new System.Windows.Forms.Label();
            this.errorp = new System.Windows.Forms.ErrorProvider(this.components);
            this.labelOtherFileTypesDescription = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelWebFolderOrFile = new System.Windows.Forms.Label();
            this.fileLocationTextBox = new System.Windows.Forms.TextBox();
            this.urlLocationTextBox = new System.Windows.Forms.TextBox();
            this.fileBrowseButton = new System.Windows.Forms.Button();
            this.urlSubFoldersCheckBox = new System.Windows.Forms.CheckBox();
            this.urlBrowseButton = new System.Windows.Forms.Button();
            this.kbLinkLabel = new System.Windows.Forms.LinkLabel();
            this.editRegexButton = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.panelException = new System.Windows.Forms.Panel();
            this.ExcludeRegexRadioButton = new System.Windows.Forms.RadioButton();
            this.ScanAllFilesRadioButton = new System.Windows.Forms.RadioButton();
            this.vsLocationTextBox = new System.Windows.Forms.TextBox();
            this.vsBrowseButton = new System.Windows.Forms.Button();
            this.selectProjectsButton = new System.Windows.Forms.Button();
            this.selectedProjectsTextBox = new System.Windows.Forms.TextBox();
            this.dirtyChecker1 = new BillysDirtyChecker.DirtyChecker(this.components);
            this.comboBoxScanType = new System.Windows.Forms.ComboBox();
            this.folderSubFoldersCheckBox = new System.Windows.Forms.CheckBox();
            this.folderBrowseButton = new System.Windows.Forms.Button();
            this.folderLocationTextBox = new System.Windows.Forms.TextBox();
            this.panelWeb = new System.Windows.Forms.Panel();
            this.panelProject = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.panelOtherFile = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelFolder = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.labelFolder = new System.Windows.Forms.Label();
            this.labelException = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorp)).BeginInit();
            this.panelException.SuspendLayout();
            this.panelWeb.SuspendLayout();
            this.panelProject.SuspendLayout();
            this.panelOtherFile.SuspendLayout();
            this.panelFolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.okButton, false);
            this.okButton.Location = new System.Drawing.Point(419, 352);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 14;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.cancelButton, false);
            this.cancelButton.Location = new System.Drawing.Point(498, 352);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 15;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // txtPathException
            // 
            this.txtPathException.AcceptsReturn = true;
            this.txtPathException.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPathException.BackColor = System.Drawing.SystemColors.Control;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.txtPathException, true);
            this.txtPathException.Location = new System.Drawing.Point(5, 52);
            this.txtPathException.Multiline = true;
            this.txtPathException.Name = "txtPathException";
            this.txtPathException.Size = new System.Drawing.Size(516, 49);
            this.txtPathException.TabIndex = 13;
            this.txtPathException.Leave += new System.EventHandler(this.txtPathException_Leave);
            // 
            // testUrlButton
            // 
            this.testUrlButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.testUrlButton.CausesValidation = false;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.testUrlButton, false);
            this.testUrlButton.Location = new System.Drawing.Point(447, 61);
            this.testUrlButton.Name = "testUrlButton";
            this.testUrlButton.Size = new System.Drawing.Size(75, 23);
            this.testUrlButton.TabIndex = 9;
            this.testUrlButton.Text = "&Test";
            this.testUrlButton.Click += new System.EventHandler(this.testUrlButton_Click);
            // 
            // urlTextBox
            // 
            this.urlTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.urlTextBox, true);
            this.urlTextBox.Location = new System.Drawing.Point(54, 64);
            this.urlTextBox.Name = "urlTextBox";
            this.urlTextBox.Size = new System.Drawing.Size(375, 21);
            this.urlTextBox.TabIndex = 8;
            this.urlTextBox.TextChanged += new System.EventHandler(this.urlTextBox_TextChanged);
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.lblUrl, false);
            this.lblUrl.Location = new System.Drawing.Point(6, 65);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(30, 13);
            this.lblUrl.TabIndex = 4;
            this.lblUrl.Text = "&URL:";
            // 
            // errorp
            // 
            this.errorp.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorp.ContainerControl = this;
            this.errorp.DataMember = "";
            // 
            // labelOtherFileTypesDescription
            // 
            this.labelOtherFileTypesDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOtherFileTypesDescription.BackColor = System.Drawing.SystemColors.Control;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.labelOtherFileTypesDescription, false);
            this.labelOtherFileTypesDescription.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelOtherFileTypesDescription.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
            this.errorp.SetIconAlignment(this.labelOtherFileTypesDescription, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.labelOtherFileTypesDescription.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelOtherFileTypesDescription.Location = new System.Drawing.Point(5, 47);
            this.labelOtherFileTypesDescription.Name = "labelOtherFileTypesDescription";
            this.labelOtherFileTypesDescription.Size = new System.Drawing.Size(423, 42);
            this.labelOtherFileTypesDescription.TabIndex = 43;
            this.labelOtherFileTypesDescription.Text = "Note:\r\n* Access .mdb files are extracted as text files and each text file is scann" +
                "ed.\r\n* XenuLink .xen files are parsed and each URL inside is scanned.";
            this.labelOtherFileTypesDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.label2, false);
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
            this.label2.Location = new System.Drawing.Point(5, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(438, 33);
            this.label2.TabIndex = 38;
            this.label2.Text = "Example: to exclude Visual Source Safe files and all files starting with \'zz\', us" +
                "e: ^zz |.*\\.scc$";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelWebFolderOrFile
            // 
            this.labelWebFolderOrFile.AutoSize = true;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.labelWebFolderOrFile, false);
            this.labelWebFolderOrFile.Location = new System.Drawing.Point(5, 15);
            this.labelWebFolderOrFile.Name = "labelWebFolderOrFile";
            this.labelWebFolderOrFile.Size = new System.Drawing.Size(41, 13);
            this.labelWebFolderOrFile.TabIndex = 49;
            this.labelWebFolderOrFile.Text = "&Folder:";
            // 
            // fileLocationTextBox
            // 
            this.fileLocationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.fileLocationTextBox, true);
            this.fileLocationTextBox.Location = new System.Drawing.Point(54, 15);
            this.fileLocationTextBox.Name = "fileLocationTextBox";
            this.fileLocationTextBox.Size = new System.Drawing.Size(375, 21);
            this.fileLocationTextBox.TabIndex = 11;
            this.fileLocationTextBox.Leave += new System.EventHandler(this.fileLocationTextBox_Leave);
            // 
            // urlLocationTextBox
            // 
            this.urlLocationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.urlLocationTextBox, true);
            this.urlLocationTextBox.Location = new System.Drawing.Point(54, 15);
            this.urlLocationTextBox.Name = "urlLocationTextBox";
            this.urlLocationTextBox.Size = new System.Drawing.Size(375, 21);
            this.urlLocationTextBox.TabIndex = 5;
            this.urlLocationTextBox.Leave += new System.EventHandler(this.urlLocationTextBox_Leave);
            // 
            // fileBrowseButton
            // 
            this.fileBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fileBrowseButton.CausesValidation = false;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.fileBrowseButton, false);
            this.fileBrowseButton.Location = new System.Drawing.Point(447, 14);
            this.fileBrowseButton.Name = "fileBrowseButton";
            this.fileBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.fileBrowseButton.TabIndex = 12;
            this.fileBrowseButton.Text = "Brows&e...";
            this.fileBrowseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // urlSubFoldersCheckBox
            // 
            this.urlSubFoldersCheckBox.AutoSize = true;
            this.urlSubFoldersCheckBox.Checked = true;
            this.urlSubFoldersCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.urlSubFoldersCheckBox, false);
            this.urlSubFoldersCheckBox.Location = new System.Drawing.Point(54, 42);
            this.urlSubFoldersCheckBox.Name = "urlSubFoldersCheckBox";
            this.urlSubFoldersCheckBox.Size = new System.Drawing.Size(114, 17);
            this.urlSubFoldersCheckBox.TabIndex = 7;
            this.urlSubFoldersCheckBox.Text = "&Include subfolders";
            // 
            // urlBrowseButton
            // 
            this.urlBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.urlBrowseButton.CausesValidation = false;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.urlBrowseButton, false);
            this.urlBrowseButton.Location = new System.Drawing.Point(447, 14);
            this.urlBrowseButton.Name = "urlBrowseButton";
            this.urlBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.urlBrowseButton.TabIndex = 6;
            this.urlBrowseButton.Text = "B&rowse...";
            this.urlBrowseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // kbLinkLabel
            // 
            this.kbLinkLabel.AutoSize = true;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.kbLinkLabel, false);
            this.kbLinkLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.kbLinkLabel.Location = new System.Drawing.Point(51, 90);
            this.kbLinkLabel.Name = "kbLinkLabel";
            this.kbLinkLabel.Size = new System.Drawing.Size(182, 13);
            this.kbLinkLabel.TabIndex = 62;
            this.kbLinkLabel.TabStop = true;
            this.kbLinkLabel.Text = "Why do I need both folder and URL?";
            this.kbLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.kbLinkLabel_LinkClicked);
            // 
            // editRegexButton
            // 
            this.editRegexButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.editRegexButton, false);
            this.editRegexButton.Enabled = false;
            this.editRegexButton.Location = new System.Drawing.Point(447, 108);
            this.editRegexButton.Name = "editRegexButton";
            this.editRegexButton.Size = new System.Drawing.Size(75, 23);
            this.editRegexButton.TabIndex = 56;
            this.editRegexButton.Text = "B&uild...";
            this.editRegexButton.Click += new System.EventHandler(this.editRegexButton_Click);
            // 
            // label6
            // 
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.label6, false);
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label6.Location = new System.Drawing.Point(16, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 18);
            this.label6.TabIndex = 58;
            this.label6.Text = "Scan:";
            // 
            // panelException
            // 
            this.panelException.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelException.Controls.Add(this.ExcludeRegexRadioButton);
            this.panelException.Controls.Add(this.label2);
            this.panelException.Controls.Add(this.editRegexButton);
            this.panelException.Controls.Add(this.ScanAllFilesRadioButton);
            this.panelException.Controls.Add(this.txtPathException);
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.panelException, false);
            this.panelException.Location = new System.Drawing.Point(51, 191);
            this.panelException.Name = "panelException";
            this.panelException.Size = new System.Drawing.Size(522, 152);
            this.panelException.TabIndex = 57;
            this.panelException.Text = "Exceptions";
            // 
            // ExcludeRegexRadioButton
            // 
            this.ExcludeRegexRadioButton.AutoSize = true;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.ExcludeRegexRadioButton, false);
            this.ExcludeRegexRadioButton.Location = new System.Drawing.Point(5, 29);
            this.ExcludeRegexRadioButton.Name = "ExcludeRegexRadioButton";
            this.ExcludeRegexRadioButton.Size = new System.Drawing.Size(143, 17);
            this.ExcludeRegexRadioButton.TabIndex = 0;
            this.ExcludeRegexRadioButton.Text = "Use Regul&ar expressions";
            this.ExcludeRegexRadioButton.CheckedChanged += new System.EventHandler(this.ExcludeRegexRadioButton_CheckedChanged);
            // 
            // ScanAllFilesRadioButton
            // 
            this.ScanAllFilesRadioButton.AutoSize = true;
            this.ScanAllFilesRadioButton.Checked = true;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.ScanAllFilesRadioButton, false);
            this.ScanAllFilesRadioButton.Location = new System.Drawing.Point(5, 6);
            this.ScanAllFilesRadioButton.Name = "ScanAllFilesRadioButton";
            this.ScanAllFilesRadioButton.Size = new System.Drawing.Size(50, 17);
            this.ScanAllFilesRadioButton.TabIndex = 1;
            this.ScanAllFilesRadioButton.TabStop = true;
            this.ScanAllFilesRadioButton.Text = "&None";
            this.ScanAllFilesRadioButton.CheckedChanged += new System.EventHandler(this.ScanAllFilesRadioButton_CheckedChanged);
            // 
            // vsLocationTextBox
            // 
            this.vsLocationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.vsLocationTextBox, true);
            this.vsLocationTextBox.Location = new System.Drawing.Point(54, 15);
            this.vsLocationTextBox.Name = "vsLocationTextBox";
            this.vsLocationTextBox.Size = new System.Drawing.Size(375, 21);
            this.vsLocationTextBox.TabIndex = 64;
            this.vsLocationTextBox.Leave += new System.EventHandler(this.vsLocationTextBox_Leave);
            // 
            // vsBrowseButton
            // 
            this.vsBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vsBrowseButton.CausesValidation = false;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.vsBrowseButton, false);
            this.vsBrowseButton.Location = new System.Drawing.Point(447, 14);
            this.vsBrowseButton.Name = "vsBrowseButton";
            this.vsBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.vsBrowseButton.TabIndex = 65;
            this.vsBrowseButton.Text = "Bro&wse...";
            this.vsBrowseButton.Click += new System.EventHandler(this.vsBrowseButton_Click);
            // 
            // selectProjectsButton
            // 
            this.selectProjectsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.selectProjectsButton.CausesValidation = false;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.selectProjectsButton, false);
            this.selectProjectsButton.Location = new System.Drawing.Point(251, 47);
            this.selectProjectsButton.Name = "selectProjectsButton";
            this.selectProjectsButton.Size = new System.Drawing.Size(75, 23);
            this.selectProjectsButton.TabIndex = 68;
            this.selectProjectsButton.Text = "&Projects...";
            this.selectProjectsButton.Click += new System.EventHandler(this.selectProjectsButton_Click);
            // 
            // selectedProjectsTextBox
            // 
            this.selectedProjectsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.selectedProjectsTextBox, false);
            this.selectedProjectsTextBox.Location = new System.Drawing.Point(54, 47);
            this.selectedProjectsTextBox.Name = "selectedProjectsTextBox";
            this.selectedProjectsTextBox.ReadOnly = true;
            this.selectedProjectsTextBox.Size = new System.Drawing.Size(177, 21);
            this.selectedProjectsTextBox.TabIndex = 67;
            this.selectedProjectsTextBox.Text = "0/0 projects selected.";
            // 
            // dirtyChecker1
            // 
            this.dirtyChecker1.LastDirty = false;
            // 
            // comboBoxScanType
            // 
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.comboBoxScanType, false);
            this.comboBoxScanType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScanType.FormattingEnabled = true;
            this.comboBoxScanType.Location = new System.Drawing.Point(61, 13);
            this.comboBoxScanType.Name = "comboBoxScanType";
            this.comboBoxScanType.Size = new System.Drawing.Size(419, 21);
            this.comboBoxScanType.TabIndex = 74;
            this.comboBoxScanType.SelectedIndexChanged += new System.EventHandler(this.comboBoxScanType_SelectedIndexChanged);
            // 
            // folderSubFoldersCheckBox
            // 
            this.folderSubFoldersCheckBox.AutoSize = true;
            this.folderSubFoldersCheckBox.Checked = true;
            this.folderSubFoldersCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.folderSubFoldersCheckBox, false);
            this.folderSubFoldersCheckBox.Location = new System.Drawing.Point(54, 42);
            this.folderSubFoldersCheckBox.Name = "folderSubFoldersCheckBox";
            this.folderSubFoldersCheckBox.Size = new System.Drawing.Size(114, 17);
            this.folderSubFoldersCheckBox.TabIndex = 3;
            this.folderSubFoldersCheckBox.Text = "&Include subfolders";
            // 
            // folderBrowseButton
            // 
            this.folderBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.folderBrowseButton.CausesValidation = false;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.folderBrowseButton, false);
            this.folderBrowseButton.Location = new System.Drawing.Point(447, 14);
            this.folderBrowseButton.Name = "folderBrowseButton";
            this.folderBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.folderBrowseButton.TabIndex = 2;
            this.folderBrowseButton.Text = "&Browse...";
            this.folderBrowseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // folderLocationTextBox
            // 
            this.folderLocationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.folderLocationTextBox, true);
            this.folderLocationTextBox.Location = new System.Drawing.Point(54, 15);
            this.folderLocationTextBox.Name = "folderLocationTextBox";
            this.folderLocationTextBox.Size = new System.Drawing.Size(375, 21);
            this.folderLocationTextBox.TabIndex = 1;
            this.folderLocationTextBox.Leave += new System.EventHandler(this.folderLocationTextBox_Leave);
            // 
            // panelWeb
            // 
            this.panelWeb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWeb.Controls.Add(this.urlLocationTextBox);
            this.panelWeb.Controls.Add(this.lblUrl);
            this.panelWeb.Controls.Add(this.labelWebFolderOrFile);
            this.panelWeb.Controls.Add(this.kbLinkLabel);
            this.panelWeb.Controls.Add(this.urlTextBox);
            this.panelWeb.Controls.Add(this.urlBrowseButton);
            this.panelWeb.Controls.Add(this.testUrlButton);
            this.panelWeb.Controls.Add(this.urlSubFoldersCheckBox);
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.panelWeb, false);
            this.panelWeb.Location = new System.Drawing.Point(51, 406);
            this.panelWeb.Name = "panelWeb";
            this.panelWeb.Size = new System.Drawing.Size(522, 115);
            this.panelWeb.TabIndex = 77;
            this.panelWeb.Text = "Code Auditor will scan HTML files generated from .aspx pages";
            this.panelWeb.Visible = false;
            // 
            // panelProject
            // 
            this.panelProject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelProject.Controls.Add(this.label4);
            this.panelProject.Controls.Add(this.selectProjectsButton);
            this.panelProject.Controls.Add(this.vsBrowseButton);
            this.panelProject.Controls.Add(this.selectedProjectsTextBox);
            this.panelProject.Controls.Add(this.vsLocationTextBox);
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.panelProject, false);
            this.panelProject.Location = new System.Drawing.Point(51, 522);
            this.panelProject.Name = "panelProject";
            this.panelProject.Size = new System.Drawing.Size(522, 115);
            this.panelProject.TabIndex = 78;
            this.panelProject.Text = "Scan all files in a Visual Studio solution or project.";
            this.panelProject.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.label4, false);
            this.label4.Location = new System.Drawing.Point(5, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(27, 13);
            this.label4.TabIndex = 69;
            this.label4.Text = "&File:";
            // 
            // panelOtherFile
            // 
            this.panelOtherFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelOtherFile.Controls.Add(this.label1);
            this.panelOtherFile.Controls.Add(this.fileLocationTextBox);
            this.panelOtherFile.Controls.Add(this.labelOtherFileTypesDescription);
            this.panelOtherFile.Controls.Add(this.fileBrowseButton);
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.panelOtherFile, false);
            this.panelOtherFile.Location = new System.Drawing.Point(51, 645);
            this.panelOtherFile.Name = "panelOtherFile";
            this.panelOtherFile.Size = new System.Drawing.Size(522, 115);
            this.panelOtherFile.TabIndex = 79;
            this.panelOtherFile.Text = "Other File Types";
            this.panelOtherFile.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.label1, false);
            this.label1.Location = new System.Drawing.Point(5, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 50;
            this.label1.Text = "&File:";
            // 
            // panelFolder
            // 
            this.panelFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFolder.Controls.Add(this.label3);
            this.panelFolder.Controls.Add(this.folderSubFoldersCheckBox);
            this.panelFolder.Controls.Add(this.folderLocationTextBox);
            this.panelFolder.Controls.Add(this.folderBrowseButton);
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.panelFolder, false);
            this.panelFolder.Location = new System.Drawing.Point(51, 54);
            this.panelFolder.Name = "panelFolder";
            this.panelFolder.Size = new System.Drawing.Size(522, 115);
            this.panelFolder.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.label3, false);
            this.label3.Location = new System.Drawing.Point(5, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 51;
            this.label3.Text = "&Folder:";
            // 
            // labelFolder
            // 
            this.labelFolder.AutoSize = true;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.labelFolder, false);
            this.labelFolder.Location = new System.Drawing.Point(60, 37);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new System.Drawing.Size(113, 13);
            this.labelFolder.TabIndex = 4;
            this.labelFolder.Text = "Scan Type Description";
            // 
            // labelException
            // 
            this.labelException.AutoSize = true;
            this.dirtyChecker1.SetDirtyCheckingEnabled(this.labelException, false);
            this.labelException.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelException.Location = new System.Drawing.Point(16, 173);
            this.labelException.Name = "labelException";
            this.labelException.Size = new System.Drawing.Size(122, 13);
            this.labelException.TabIndex = 57;
            this.labelException.Text = "File Name Exception:";
            // 
            // Form03SelectFilesPathToScanForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(588, 382);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.labelException);
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.panelOtherFile);
            this.Controls.Add(this.panelProject);
            this.Controls.Add(this.panelWeb);
            this.Controls.Add(this.comboBoxScanType);
            this.Controls.Add(this.panelException);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panelFolder);
            this.dirtyChecker1.SetDirtyCheckingEnabled(this, false);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1024, 421);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(596, 409);
            this.Name = "Form03SelectFilesPathToScanForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Path To Scan - CYVETO Code Auditor";
            this.Activated += new System.EventHandler(this.Form03SelectFilesPathToScanForm_Activated);
            this.Load += new System.EventHandler(this.Form03SelectFilesPathToScanForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorp)).EndInit();
            this.panelException.ResumeLayout(false);
            this.panelException.PerformLayout();
            this.panelWeb.ResumeLayout(false);
            this.panelWeb.PerformLayout();
            this.panelProject.ResumeLayout(false);
            this.panelProject.PerformLayout();
            this.panelOtherFile.ResumeLayout(false);
            this.panelOtherFile.PerformLayout();
            this.panelFolder.ResumeLayout(false);
            this.panelFolder.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

        /// <summary>
        /// Undoes what the dialog did to the record. A record held outside edit mode is deleted. An
        /// edited record gets back the type it had when CurrentPath was set, since switching the
        /// drop-down already changed it. With no record outside edit mode, nothing happens.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (!m_bEditMode && m_oCurrentPath != null)
            {
                m_oCurrentPath.Delete();
            }
            else if (m_bEditMode)
            {
                m_oCurrentPath.PathType = this.m_oOrginalPathType;
            }
        }

        /// <summary>
        /// The outcome is shown only through the error icon on the URL box. An empty error string
        /// clears the icon after a successful check.
        /// </summary>
        private void testUrlButton_Click(object sender, System.EventArgs e)
        {
            string strMessage = string.Empty;
            if (!CommonCode.CheckURL(urlTextBox.Text, ref strMessage, false))
            {                
                errorp.SetError(urlTextBox, "Please check and fix the URL, then click Test again.");
                return;
            }
            errorp.SetError(urlTextBox, "");
        }

        /// <summary>
        /// Maps a scan type to the text box holding its location. Both HTML-output types share the
        /// web panel's box, and Folder plus any unlisted type fall through to the folder box.
        /// </summary>
        private TextBox CurrentTextBox(CYVETO.CodeAuditor.Business.PathTypes CurrentScanType)
        {
            TextBox txtBox;
            switch (CurrentScanType)
            {
                case PathTypes.Url:
                case PathTypes.SingleUrl:
                    txtBox = urlLocationTextBox;
                    break;
                case PathTypes.VSFile:
                    txtBox = this.vsLocationTextBox;
                    break;
                case PathTypes.File:
                    txtBox = this.fileLocationTextBox;
                    break;
                default:
                    txtBox = this.folderLocationTextBox;
                    break;
            }

            return txtBox;
        }
        
        /// <summary>
        /// Shared by the three Browse buttons. It ignores the sender and picks the target box from
        /// the drop-down; each button sits in the panel the change handler shows for its type.
        /// </summary>
        private void browseButton_Click(object sender, System.EventArgs e)
        {
            PathTypes CurrentScanType = (PathTypes)((ComboBoxItem)comboBoxScanType.SelectedItem).Value;
            TextBox txtBox = CurrentTextBox(CurrentScanType);
    
            // Folder types get a folder picker, seeded with the current text only when that names
            // an existing folder. Every other type gets a file picker.
            if (CurrentScanType == PathTypes.Folder
                    || CurrentScanType == PathTypes.Url)
            {
                // pick directory
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                dlg.ShowNewFolderButton = false;
                if( Directory.Exists(txtBox.Text) == true )
                {
                    dlg.SelectedPath = txtBox.Text;
                }
                if (DialogResult.OK  == dlg.ShowDialog(this)) 
                {
                    txtBox.Text = dlg.SelectedPath;
                    errorp.SetError(txtBox, "");
                }
            }
            else
            {
                // pick file

                OpenFileDialog fileDialog = new OpenFileDialog();
                // Seeds the file dialog from the box text. An existing file opens in its own
                // folder with its name filled in, so C:\src\a.cs opens in C:\src with a.cs chosen.
                // An existing folder becomes the starting folder. Anything else lets the dialog
                // return to its last folder.
                if( File.Exists(txtBox.Text) == true )
                {		
                    fileDialog.RestoreDirectory = false;
                    fileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(txtBox.Text);
                    fileDialog.FileName = System.IO.Path.GetFileName(txtBox.Text);
                }
                else if( Directory.Exists(txtBox.Text) == true )
		        {
                    fileDialog.InitialDirectory = txtBox.Text;
                    fileDialog.FileName = "";
                }
                else
                {
                    fileDialog.RestoreDirectory = true;
                    fileDialog.FileName = "";
                }

                // Each filter entry is display text and a pattern separated by '|'. The first
                // entry, all files, is selected by default.
                fileDialog.Filter = "All files (*.*)|*.*|C# Project (*.cs)|*.cs|VB Project (*.vb)|*.vb|HTML (*.html;*.htm;*.asp;*.aspx)|*.html;*.htm;*.asp;*.aspx|Access (*.mdb;*.adp)|*.mdb;*.adp|XenuLink (*.xen)|*.xen|Link Auditor (*.xml)|*.xml";

                if (DialogResult.OK  == fileDialog.ShowDialog(this)) 
                {
                    // A picked path clears any earlier error on that box. Cancelling leaves both
                    // the text and the error as they were.
                    txtBox.Text = fileDialog.FileName;
                    errorp.SetError(txtBox, "");
                }
            }
        }

        /// <summary>
        /// Validates first, then clears a regex exclusion the current type doesn't take, then
        /// saves. The dialog closes with OK only when SavePath returns true.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (!validateTextBoxes())
            {
                MessageBox.Show(this, "Please fix all the errors and try again.", Application.ProductName + " " + (new Version(Application.ProductVersion)).ToString(2), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The exception panel is disabled for the single-file types. A regex choice left over
            // from another type is reset to None with empty text here, so SavePath stores no
            // exception for them.
            if (!panelException.Enabled && ExcludeRegexRadioButton.Checked)
            {
                ExcludeRegexRadioButton.Checked = false;
                ScanAllFilesRadioButton.Checked = true;
                txtPathException.Text = "";
            }
            if (SavePath())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Test stays disabled while the URL box is empty. The change handler also calls this
        /// directly with null arguments when a web type is chosen.
        /// </summary>
        private void urlTextBox_TextChanged(object sender, System.EventArgs e)
        {
            testUrlButton.Enabled = (urlTextBox.Text != "");
        }

        /// <summary>
        /// Returns the position of the drop-down item whose Value equals the given type, or -1,
        /// without changing the selection.
        /// </summary>
        private int comboBoxScanTypeLookup(int iValue)
        {
            return comboBoxScanTypeLookup(iValue, false);
        }
        /// <summary>
        /// With ScrollFlag set, a match is also selected and the change handler is run directly.
        /// Selecting the item that is already selected raises no change event, so the direct call
        /// still refreshes the panels. A miss clears the selection. For example,
        /// Url, the second item, returns 1.
        /// </summary>
        private int comboBoxScanTypeLookup(int iValue, bool ScrollFlag)
        {

            // Starts at -1 because the counter is incremented before the comparison, which gives 0
            // for the first item.
            int i = -1;
            foreach (ComboBoxItem item in comboBoxScanType.Items)
            {
                i++;
                if (item.Value == iValue)
                {
                	if (ScrollFlag)
	                {
	                    comboBoxScanType.SelectedItem = item;
			            comboBoxScanType_SelectedIndexChanged(null,null);
	                }
                    return i;
                }
            }
            if (ScrollFlag)
            {
                comboBoxScanType.SelectedItem = null;
                comboBoxScanType.SelectedIndex = -1;
            }
            return -1;
        }

        /// <summary>
        /// Fills the drop-down and sets the initial state. In edit mode it restores the exception
        /// choice from the record and selects the record's type; otherwise it selects the first
        /// type.
        /// </summary>
        private void OnLoad()
        {
            // load the parameter for current job
            CYVETO.CodeAuditor.Business.Job job = CYVETO.CodeAuditor.Business.Job.GetCurrentJob();
            
            // Show both web and project panels in same positon
            panelWeb.Location = 
            panelProject.Location =
            panelOtherFile.Location =
            panelFolder.Location;
            panelWeb.Size = 
            panelProject.Size = 
            panelOtherFile.Size =
            panelFolder.Size;
            
            // Starts with no exclusion. Edit mode may switch to the regex option below, whose
            // handler then enables the pattern controls.
            ScanAllFilesRadioButton.Checked = true;
            //now add a list of strings we want to use for our drop-down choices
            ArrayList arrayList = new ArrayList();
            // Spaces pad the item text so the examples line up in the list. Each Value is the path
            // type as an int, which the handlers cast back.
            arrayList.Add(new ComboBoxItem((int)CYVETO.CodeAuditor.Business.PathTypes.Folder, "Folder"+ new string(' '   , 45)     + "(eg. some Windows Form project)"));
            arrayList.Add(new ComboBoxItem((int)CYVETO.CodeAuditor.Business.PathTypes.Url, "Folder and HTML output"+ new string(' '   , 17)     + "(eg. some Web Project with Virtual Directory)"));
            arrayList.Add(new ComboBoxItem((int)CYVETO.CodeAuditor.Business.PathTypes.File, "Single File" + new string(' '   , 39)     + "(eg. some .cs file)"));
            arrayList.Add(new ComboBoxItem((int)CYVETO.CodeAuditor.Business.PathTypes.SingleUrl, "Single file and HTML output" + new string(' '   , 11)     +  "(eg. some .aspx file)"));
            arrayList.Add(new ComboBoxItem((int)CYVETO.CodeAuditor.Business.PathTypes.VSFile, "Visual Studio Solutions or projects (.sln, .csproj, .vbproj)"));

            
            //we assign the arraylist as a datasource, remove the selected index changed first so we don't set each item to null
            
            comboBoxScanType.DisplayMember = "Text";
            comboBoxScanType.ValueMember = "Value";
            // The handler is reattached right after binding, so the selections made below still
            // swap panels.
            comboBoxScanType.SelectedIndexChanged -= new EventHandler(this.comboBoxScanType_SelectedIndexChanged);
            comboBoxScanType.DataSource = arrayList;
            comboBoxScanType.SelectedIndexChanged += new EventHandler(this.comboBoxScanType_SelectedIndexChanged);


            // init controls
            if (m_bEditMode)
            {
                // A non-empty stored exception means the regex option was in use for this record.
                if (m_oCurrentPath.PathException != null && m_oCurrentPath.PathException != string.Empty)
                {
                    this.txtPathException.Text = m_oCurrentPath.PathException;
                    ExcludeRegexRadioButton.Checked = true;
                }
                else
                {
                    ExcludeRegexRadioButton.Checked = false;
                    ScanAllFilesRadioButton.Checked = true;
                }
                // Selects the record's type and runs the change handler, which shows that type's
                // panel.
                comboBoxScanTypeLookup((int)m_oCurrentPath.PathType, true);
            }
            else
            {
                //default to top
                comboBoxScanType.SelectedIndex = 0;
                this.folderLocationTextBox.Focus();
            }
            // Only reset contorl when the job has changed.  
            if (m_oJob != null && m_oJob == job)
            {
                // Same job
                return;
            }

            // Remembering the job makes a later call for the same job return before the dirty
            // checker is restarted.
            m_oJob = job;
            CheckStates();
            // Starting the dirty checker marks the current contents as clean. Only edits after
            // this point make validation and the Leave handlers do their checks.
            dirtyChecker1.Start();
        }

        /// <summary>
        /// Runs on every activation. It reselects the type, taken from the record when one is held,
        /// which re-runs the change handler. It then puts the caret at the end of that type's
        /// location box. For a solution it also refreshes the project count line.
        /// </summary>
        private void Form03SelectFilesPathToScanForm_Activated(object sender, System.EventArgs e)
        {
            PathTypes iPathType;
            if (m_oCurrentPath == null)
            {
                // Index -1 occurs when nothing is selected, for example after a lookup miss
                // cleared the selection.
                if (comboBoxScanType.SelectedIndex == -1)
                {
                    //default to top
                    iPathType = PathTypes.Folder;
                }
                else
                {
					iPathType = (CYVETO.CodeAuditor.Business.PathTypes) ((ComboBoxItem) comboBoxScanType.SelectedItem).Value;
                }
            }
            else
            {
                iPathType = m_oCurrentPath.PathType;
            }
            comboBoxScanTypeLookup((int)iPathType, true);

            switch (iPathType)
            {
                case PathTypes.Folder:
                    this.folderLocationTextBox.Focus();
                    this.folderLocationTextBox.Select(this.folderLocationTextBox.Text.Length, 0);
                    break;
                case PathTypes.Url:
                    this.urlLocationTextBox.Focus();
                    this.urlLocationTextBox.Select(this.urlLocationTextBox.Text.Length, 0);
                    break;
                case PathTypes.SingleUrl:
                    this.urlLocationTextBox.Focus();
                    this.urlLocationTextBox.Select(this.urlLocationTextBox.Text.Length, 0);
                    break;
                case PathTypes.File:
                    this.fileLocationTextBox.Focus();
                    this.fileLocationTextBox.Select(this.fileLocationTextBox.Text.Length, 0);
                    break;
                case PathTypes.VSFile:
                    this.vsLocationTextBox.Focus();
                    this.vsLocationTextBox.Select(this.vsLocationTextBox.Text.Length, 0);
                    setselectedProjectsTextBox();
                    break;
            }
        }

        /// <summary>
        /// Restarts the dirty checker, clears every error icon, and validates the current entry
        /// again.
        /// </summary>
        private void optionsCheckedChanged(object sender, System.EventArgs e)
        {
            dirtyChecker1.Start();
            ResetError();
            CheckStates();
            validateTextBoxes();
        }

        private void CheckStates()
        {
        }

        /// <summary>
        /// Add your specific save here
        /// </summary>
        protected bool SavePath()
        {
            if (!Visible)
            {
                return true;
            }
            if (m_bEditMode == false)
            { 
                // Outside edit mode, a new record is created in the job on each save. This is why
                // Cancel deletes a record held outside edit mode.
                m_oCurrentPath = CYVETO.CodeAuditor.Business.Path.CreateNew(m_oJob);
            }
            // RootUrl is cleared first, so only the two HTML-output types end up with one.
            m_oCurrentPath.RootUrl = null;

            //Add set PathException here
            if (ExcludeRegexRadioButton.Checked)
                m_oCurrentPath.PathException = txtPathException.Text.Trim();
            else
                m_oCurrentPath.PathException = string.Empty;

            // The selected item's Value holds the type as an int; it is cast back to PathTypes
            // here.
            PathTypes CurrentScanType = (PathTypes)((ComboBoxItem)comboBoxScanType.SelectedItem).Value;

            m_oCurrentPath.PathType = CurrentScanType;
            switch (CurrentScanType)
            {
                case PathTypes.Folder:
                    m_oCurrentPath.PathLocation = folderLocationTextBox.Text;
                    m_oCurrentPath.ShouldSearchSubfolders = folderSubFoldersCheckBox.Checked;
                    break;
                case PathTypes.Url:
                    m_oCurrentPath.PathLocation = urlLocationTextBox.Text;
                    m_oCurrentPath.RootUrl = urlTextBox.Text;
                    m_oCurrentPath.ShouldSearchSubfolders = urlSubFoldersCheckBox.Checked;
                    break;
                case PathTypes.SingleUrl:
                    m_oCurrentPath.PathLocation = urlLocationTextBox.Text;
                    m_oCurrentPath.RootUrl = urlTextBox.Text;
                    // The single-file and solution types never search subfolders, whatever the
                    // check boxes show.
                    m_oCurrentPath.ShouldSearchSubfolders = false;
                    break;
                case PathTypes.File:
                    m_oCurrentPath.PathLocation = fileLocationTextBox.Text;
                    m_oCurrentPath.ShouldSearchSubfolders = false;
                    break;
                case PathTypes.VSFile:
                    m_oCurrentPath.PathLocation = vsLocationTextBox.Text;
                    m_oCurrentPath.ShouldSearchSubfolders = false;
                    //only save selected project if file selected is sln
                    if(vsLocationTextBox.Text.EndsWith(".sln", StringComparison.OrdinalIgnoreCase))
                    {
                        // Project rows are written only for .sln paths. For a project file, the
                        // rows already stored for this path are left as they are.
                        saveSelectedProjects();
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Replaces this path's rows in the shared project table. Rows with a matching PathID are
        /// deleted, then one row per selected name is added with the path's id. If nothing was
        /// picked in this session, an edited record keeps its stored projects; otherwise every
        /// project in the solution is written, so a new solution defaults to all of its projects.
        /// </summary>
        private void saveSelectedProjects()
        {
            if (selectedProjectList == null && m_bEditMode && !newSolutionSelectAll)
            {
                //keep the projects already stored for this path
                selectedProjectList = getCurrentSelectedProjects();
            }
            CodeAuditorDataSet.VSProjectDataTable vsProjects = CodeAuditorApplication.Instance.CodeAuditorDst.VSProject;
            foreach (CodeAuditorDataSet.VSProjectRow projectRow in vsProjects)
            {
                // Rows are matched on PathID, so the project choices of other paths stay
                // untouched.
                if (projectRow.PathID == m_oCurrentPath.PathId)
                {
                    projectRow.Delete();
                }
            }

            if (selectedProjectList == null)
            {
                //grab all projects
                Form03SelectFilesSelectProjectsForm frm = new Form03SelectFilesSelectProjectsForm();
                selectedProjectList = frm.GetAllProjects(vsLocationTextBox.Text);
            }

            foreach (string projectName in selectedProjectList)
            {
                CodeAuditorDataSet.VSProjectRow insertRow = vsProjects.NewVSProjectRow();
                insertRow.PathID = m_oCurrentPath.PathId;
                insertRow.ProjectName = projectName;
                vsProjects.AddVSProjectRow(insertRow);
            }
        }

        /// <summary>
        /// Clears the errors on the boxes of every type, so icons left by a type that is no longer
        /// shown disappear too. The solution box's error is set and cleared by newSolution and
        /// validateVSLocation instead.
        /// </summary>
        private void ResetError()
        {
            // Reset all error
            errorp.SetError(folderLocationTextBox, "");
            errorp.SetError(urlLocationTextBox, "");
            errorp.SetError(urlTextBox, "");
            errorp.SetError(fileLocationTextBox, "");
            errorp.SetError(txtPathException, "");
        }
        /// <summary>
        /// Returns true only when three checks pass: the selected type's location exists; for the
        /// HTML-output types, the URL is empty or well formed; and any exclusion in use compiles as
        /// a regular expression. Each failure sets an error icon and checking continues, so all
        /// problems show at once.
        /// </summary>
        private bool validateTextBoxes()
        {
            // New entries are always checked, even when nothing has changed.
            if (!dirtyChecker1.IsDirty && m_bEditMode
                && (comboBoxScanType.SelectedItem == null || (PathTypes)((ComboBoxItem)comboBoxScanType.SelectedItem).Value == m_oOrginalPathType))
            {
                // Disable dirty checking in EditMode, since everything is loaded from db
                return true;
            }
            bool blnResult = true;
            ResetError();
            PathTypes CurrentScanType = (PathTypes)((ComboBoxItem)comboBoxScanType.SelectedItem).Value;
            TextBox txtBox = CurrentTextBox(CurrentScanType);
            //local folder
            if(CurrentScanType == CYVETO.CodeAuditor.Business.PathTypes.Folder 
                || CurrentScanType == CYVETO.CodeAuditor.Business.PathTypes.Url)
            {
                // Both folder types need an existing folder.
                if (!Directory.Exists(txtBox.Text))
                {
                    errorp.SetError(txtBox, "Please enter a valid folder.");
                    blnResult = false;
                }
            }
            //singleFile
            else if (!File.Exists(txtBox.Text))
            {
                // Every other type, including the solution type, only needs an existing file here;
                // the extension is checked by validateVSLocation.
                errorp.SetError(txtBox, "Please enter a valid file.");
                blnResult = false;
            }
            if (CurrentScanType == PathTypes.Url
                || CurrentScanType == PathTypes.SingleUrl)
            {
                if (!validateUrlTextBox()) blnResult = false;
            }

            if (ExcludeRegexRadioButton.Checked)
            {
                try
                {
                    // The pattern is compiled only to see whether it parses. Empty text compiles
                    // and passes.
                    Regex oRegex = new Regex(txtPathException.Text);
                }
                catch (Exception)
                {
                    errorp.SetError(txtPathException, "Please enter valid regular expressions.");
                    blnResult = false;
                }
            }

            return blnResult;
        }

        private bool validateUrlTextBox()
        {
            string expr = @"(?<Protocol>\w+):\/\/(?<Domain>[\w.]+\/?)\S*";
            Regex reg = new Regex(expr, RegexOptions.IgnorePatternWhitespace);
            if (urlTextBox.Text == "" || reg.Match(urlTextBox.Text).Success)
            {
                errorp.SetError(urlTextBox, "");
                return true;
            }
            else
            {
                errorp.SetError(urlTextBox, "Please enter the URL.");
                return false;
            }
        }

        private void Form03SelectFilesPathToScanForm_Load(object sender, System.EventArgs e)
        {
            this.Text = this.Text + " " + (new Version(Application.ProductVersion)).ToString(2);
            OnLoad();
        }

        /// <summary>
        /// Once something has changed, checks the web box against the selected type. The
        /// folder-with-URL type needs an existing folder, and the single-page type needs an
        /// existing file.
        /// </summary>
        private void urlLocationTextBox_Leave(object sender, System.EventArgs e)
        {
            if (!dirtyChecker1.IsDirty)
            {
                return;
            }
            PathTypes CurrentScanType = (PathTypes)((ComboBoxItem)comboBoxScanType.SelectedItem).Value;
            if( CurrentScanType == PathTypes.Url && Directory.Exists(urlLocationTextBox.Text) == false )
            {
                errorp.SetError(urlLocationTextBox, "Please select a folder.");
            }
            else if( CurrentScanType == PathTypes.SingleUrl && File.Exists(urlLocationTextBox.Text) == false )
            {
                errorp.SetError(urlLocationTextBox, "Please select a file.");
            }
            else
            {
                errorp.SetError(urlLocationTextBox, "");
            }
        }

        /// <summary>
        /// Only the plain folder type reports a missing folder. For any other selection the error
        /// on this box is cleared.
        /// </summary>
        private void folderLocationTextBox_Leave(object sender, System.EventArgs e)
        {
            if (!dirtyChecker1.IsDirty)
            {
                return;
            }
            PathTypes CurrentScanType = (PathTypes)((ComboBoxItem)comboBoxScanType.SelectedItem).Value;
            if( CurrentScanType == PathTypes.Folder && Directory.Exists(folderLocationTextBox.Text) == false )
            {
                errorp.SetError(folderLocationTextBox, "Folder not found.");
            }
            else
            {
                errorp.SetError(folderLocationTextBox, "");
            }
        }

        /// <summary>
        /// Checks the file box whatever the selected type, but only once the form has changed.
        /// </summary>
        private void fileLocationTextBox_Leave(object sender, System.EventArgs e)
        {
            if (!dirtyChecker1.IsDirty)
            {
                return;
            }
            if( File.Exists(fileLocationTextBox.Text) == false )
            {
                errorp.SetError(fileLocationTextBox, "File not found.");
            }
            else
            {
                errorp.SetError(fileLocationTextBox, "");
            }
        }

        /// <summary>
        /// Opens the pattern builder with the current text. Only OK copies its result back, so
        /// cancelling keeps the old pattern.
        /// </summary>
        private void editRegexButton_Click(object sender, System.EventArgs e)
        {
            //Open regular expression building wizard
            RegularExpressionWizardForm RES = new RegularExpressionWizardForm(txtPathException.Text, true);
            RES.ShowInTaskbar = false;
            if (RES.ShowDialog() == DialogResult.OK)
            {
                this.txtPathException.Text = RES.RegEx;
            }
            RES.Dispose();
        }

        /// <summary>
        /// Choosing None greys out the exclusion controls. The pattern text stays, but SavePath
        /// stores an empty exception unless the regex option is checked.
        /// </summary>
        private void ScanAllFilesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            disableExclude();
        }

        /// <summary>
        /// The disabled box takes the form's background colour so it reads as inactive;
        /// enableExclude sets it back to white.
        /// </summary>
        private void disableExclude()
        {
            editRegexButton.Enabled = false;
            label2.Enabled = false;
            txtPathException.Enabled = false;
            txtPathException.BackColor = this.BackColor;
        }

        private void enableExclude() 
        {
            editRegexButton.Enabled = true;
            label2.Enabled = true;            
            txtPathException.Enabled = true;
            txtPathException.BackColor = Color.White;
        }

        private void ExcludeRegexRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            enableExclude();
        }

        /// <summary>
        /// Runs the whole validation, so leaving the pattern box also refreshes the errors on the
        /// location boxes.
        /// </summary>
        private void txtPathException_Leave(object sender, EventArgs e)
        {
            validateTextBoxes();
        }

        /// <summary>
        /// Opens the help page through the shell, which uses the default browser.
        /// </summary>
        private void kbLinkLabel_LinkClicked(object sender , LinkLabelLinkClickedEventArgs e)
        {
            Common.Open("http://www.kb-site.example/KB/KB.aspx?KBID=Q1092290");
        }

        /// <summary>
        /// Only a different file counts as a new choice. Picking the same file again keeps the
        /// current project selection.
        /// </summary>
        private void vsBrowseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            fileDialog.Filter = "All supported files format (*.sln;*.csproj;*.vbproj)|*.sln;*.csproj;*.vbproj" +
                "|Visual Studio Solution (*.sln)|*.sln|C# Project (*.csproj)|*.csproj|VB Project (*.vbproj)" +
                "|*.vbproj";
            
            if (fileDialog.ShowDialog(this) == DialogResult.OK && vsLocationTextBox.Text != fileDialog.FileName)
            {
                vsLocationTextBox.Text = fileDialog.FileName;
                //new solution, set flag to select all projects
                newSolution();
            }
        }

        /// <summary>
        /// A new .sln drops any earlier project list and sets the select-all flag. For other files,
        /// only the count line and its visibility are refreshed.
        /// </summary>
        private void newSolution()
        {
            errorp.SetError(vsLocationTextBox, "");
            if (vsLocationTextBox.Text.EndsWith(".sln", StringComparison.OrdinalIgnoreCase))
            {
                selectedProjectList = null;
                newSolutionSelectAll = true;
            }
            setselectedProjectsTextBox();
        }

        /// <summary>
        /// Calls newSolution only when the text differs from the last seen value, so tabbing
        /// through the box keeps the project choice.
        /// </summary>
        private void vsLocationTextBox_Leave(object sender, EventArgs e)
        {
            if (currentVSLocation != vsLocationTextBox.Text)
            {
                currentVSLocation = vsLocationTextBox.Text;
                newSolution();
            }
        }

        /// <summary>
        /// The project count line and its button only apply to solution files, so they are hidden
        /// for anything that doesn't end in .sln.
        /// </summary>
        private void enableSelectProjects()
        {
            if (vsLocationTextBox.Text.EndsWith(".sln", StringComparison.OrdinalIgnoreCase))
            {
                selectedProjectsTextBox.Visible = true;
                selectProjectsButton.Visible = true;
            }
            else
            {
                //do these when set to other project or file
                selectedProjectsTextBox.Visible = false;
                selectProjectsButton.Visible = false;
            }
        }

        /// <summary>
        /// Accepts the path only if the file exists and its extension, compared in lower case, is
        /// .sln, .csproj or .vbproj. While the form is unchanged it returns true without checking.
        /// </summary>
        private bool validateVSLocation()
        {
            if (!dirtyChecker1.IsDirty)
            {
                return true;
            }

            if (!File.Exists(vsLocationTextBox.Text))
            {
                errorp.SetError(vsLocationTextBox, "File does not exist.");
                return false;
            }

            switch (System.IO.Path.GetExtension(vsLocationTextBox.Text).ToLower())
            {
                case ".sln":
                case ".csproj":
                case ".vbproj":
                    errorp.SetError(vsLocationTextBox, "");
                    return true;
                default:
                    errorp.SetError(vsLocationTextBox, "File format is not supported.");
                    return false;
            }                       
        }
       
        /// <summary>
        /// Collects the project names stored for the current record from the shared table. It needs
        /// a non-null record, since it reads its PathId.
        /// </summary>
        private ArrayList getCurrentSelectedProjects() 
        {
            ArrayList selectedProjects = new ArrayList();
            CodeAuditorDataSet.VSProjectDataTable vsProjects = CodeAuditorApplication.Instance.CodeAuditorDst.VSProject;
            foreach (CodeAuditorDataSet.VSProjectRow projectRow in vsProjects)
            {
                if (projectRow.PathID == m_oCurrentPath.PathId)
                {
                    selectedProjects.Add(projectRow.ProjectName);
                }
            }
            return selectedProjects;
        }

        /// <summary>
        /// Opens the project picker, seeded in this order: select all for a new solution, else the
        /// list stored for the record, else the list picked earlier in this session. On OK it keeps
        /// the new list, clears the select-all flag, and shows the count as selected over total,
        /// for example 3/5 projects selected.
        /// </summary>
        private void selectProjectsButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(vsLocationTextBox.Text) || !File.Exists(vsLocationTextBox.Text))
            {
                return;
            }

            Form03SelectFilesSelectProjectsForm frm = new Form03SelectFilesSelectProjectsForm();
            frm.SlnPath = vsLocationTextBox.Text;
            if (newSolutionSelectAll)
            {
                //SelectProjects will default to select all
                frm.IsSelectAll = true;
            }
            else if (selectedProjectList == null)
            {
                //load current projects
                frm.SelectedProjects = getCurrentSelectedProjects();
            }
            else
            {
                //use last selected projects
                frm.SelectedProjects = selectedProjectList;
            }
            
            frm.ShowInTaskbar = false;
            frm.ShowDialog(this);
            
            if (frm.DialogResult == DialogResult.OK)
            {            
                newSolutionSelectAll = false;
                int totalProjects = frm.GetTotalProjectsCount(vsLocationTextBox.Text);
                int totalSelected = frm.GetSelectedProjectsCount();
                selectedProjectsTextBox.Text = string.Format("{0}/{1} projects selected.", totalSelected.ToString(), totalProjects.ToString());
                enableSelectProjects();
                selectedProjectList = frm.GetSelectedProjects();
            }
            frm.Dispose();
        }

        /// <summary>
        /// Refreshes the count line only when the solution path validates; otherwise the line and
        /// its visibility are left unchanged. In edit mode, unless the select-all flag is set, it
        /// counts the projects picked in this session, or else the stored rows, so 2 stored rows
        /// in a 6-project solution show 2/6.
        /// </summary>
        private void setselectedProjectsTextBox()
        {
            if (validateVSLocation())
            {
                if (vsLocationTextBox.Text.EndsWith(".sln", StringComparison.OrdinalIgnoreCase))
                {
                    Form03SelectFilesSelectProjectsForm frm = new Form03SelectFilesSelectProjectsForm();
                    int totalProjects = frm.GetTotalProjectsCount(vsLocationTextBox.Text);
                    int totalSelected = 0;
                    // Outside edit mode the flag is set until projects are picked, so the line
                    // there reports all projects as selected until then.
                    if (!m_bEditMode && selectedProjectList == null)
                    {
                        newSolutionSelectAll = true;
                    }
                    if (newSolutionSelectAll)
                    {
                        totalSelected = totalProjects;
                    }
                    else if (selectedProjectList != null)
                    {
                        totalSelected = selectedProjectList.Count;
                    }
                    else
                    {
                        totalSelected = getCurrentSelectedProjects().Count;
                    }
                    selectedProjectsTextBox.Text = String.Format("{0}/{1} projects selected.", totalSelected.ToString(), totalProjects.ToString());
                }
                enableSelectProjects();
            }
        }

        /// <summary>
        /// Setting the record copies it into the controls. It keeps the original type for Cancel,
        /// selects that type, which runs the change handler, fills the matching location box and
        /// the type's extra fields, then validates. The value must not be null.
        /// </summary>
        public CYVETO.CodeAuditor.Business.Path CurrentPath
        {
            get { return m_oCurrentPath; }
            set 
            {
                m_oCurrentPath = value;
                m_oOrginalPathType = m_oCurrentPath.PathType;
                CYVETO.CodeAuditor.Business.PathTypes iPathType = m_oCurrentPath.PathType;
                
                // The lookup's change handler writes the selected type back into the record; since
                // it is the same type, the record does not change.
                TextBox targetTextBox = CurrentTextBox(iPathType);
                comboBoxScanTypeLookup((int) iPathType , true);
                targetTextBox.Text = m_oCurrentPath.PathLocation;

                switch (iPathType)
                {
                    case CYVETO.CodeAuditor.Business.PathTypes.Folder:
                        folderSubFoldersCheckBox.Checked = m_oCurrentPath.ShouldSearchSubfolders;
                        break;
                    case CYVETO.CodeAuditor.Business.PathTypes.Url:
                        urlTextBox.Text = m_oCurrentPath.RootUrl;
                        urlSubFoldersCheckBox.Checked = m_oCurrentPath.ShouldSearchSubfolders;
                        break;
                    case CYVETO.CodeAuditor.Business.PathTypes.SingleUrl:
                        urlTextBox.Text = m_oCurrentPath.RootUrl;
                        urlSubFoldersCheckBox.Checked = false;
                        break;
                    case CYVETO.CodeAuditor.Business.PathTypes.File:
                        break;
                    case CYVETO.CodeAuditor.Business.PathTypes.VSFile:
                        // Records the loaded solution path, so the first Leave of its box is not
                        // taken as a new solution.
                        currentVSLocation = vsLocationTextBox.Text;
                        break;
                }
                // The validation result is not used; only the error icons it sets remain.
                validateTextBoxes();
            }
        }

        /// <summary>
        /// Write-only. It has to be set before the form loads and before OK, since OnLoad, SavePath
        /// and Cancel read it.
        /// </summary>
        public bool IsEditMode
        {
            set { m_bEditMode = value; }
        }
        
        /// <summary>
        /// Hides every type panel, then shows the one for the selected type and sets its
        /// description line. The exception panel is enabled only for the two folder types and the
        /// solution type. When a record is held, its PathType is overwritten here, which is why
        /// Cancel restores the original type.
        /// </summary>
        private void comboBoxScanType_SelectedIndexChanged(object sender, EventArgs e)
        {
            //first of all, we hide all the panels except the one corresponding to the selected option
            panelWeb.Visible = panelProject.Visible = panelOtherFile.Visible = panelFolder.Visible = false;
            PathTypes CurrentScanType;
			if (m_oCurrentPath != null)
			{
		        CurrentScanType = (PathTypes)((ComboBoxItem)comboBoxScanType.SelectedItem).Value;
		        m_oCurrentPath.PathType = CurrentScanType;
			}
			else
			{
                if (comboBoxScanType.SelectedIndex == -1)
                {
                    //default to top
                    CurrentScanType = PathTypes.Folder;
                }
                else
                {
                    CurrentScanType = (PathTypes)((ComboBoxItem)comboBoxScanType.SelectedItem).Value;
                }
			}

            switch (CurrentScanType)
            {
                case CYVETO.CodeAuditor.Business.PathTypes.Folder:
                    panelException.Enabled = true;
                    this.labelFolder.Text = "Scan the source code in a folder";

                    folderSubFoldersCheckBox.Visible = true;
                    panelFolder.Visible = true;
                    break;
                case CYVETO.CodeAuditor.Business.PathTypes.Url:
                    panelException.Enabled = true;

                    labelFolder.Text = "Scan HTML files generated from .aspx pages";
                    labelWebFolderOrFile.Text = "&Folder:";
                    urlSubFoldersCheckBox.Visible = true;
                    panelWeb.Visible = true;
                    // Called directly so the Test button's state matches the URL already in the
                    // box.
                    urlTextBox_TextChanged(null, null);
                    break;
                case CYVETO.CodeAuditor.Business.PathTypes.SingleUrl:
                    panelException.Enabled = false;

                    labelFolder.Text = "Scan HTML file generated from .aspx pages";
                    labelWebFolderOrFile.Text = "&File:";
                    panelWeb.Visible = true;
                    urlSubFoldersCheckBox.Visible = false;
                    urlTextBox_TextChanged(null, null);
                    break;
                case CYVETO.CodeAuditor.Business.PathTypes.VSFile:
                    panelException.Enabled = true;
                    labelFolder.Text = "Scan all files in a Visual Studio solution or project.";
                    panelProject.Visible = true;
                    break;
                case CYVETO.CodeAuditor.Business.PathTypes.File:
                    panelException.Enabled = false;
                    labelFolder.Text = "Scan the source code of a file";
                    panelOtherFile.Visible = true;
                    break;
            }
            // Places the description line just above the stacked panels, aligned with the
            // drop-down, and on top of any control it overlaps. With the panels at y 54, the line
            // sits at y 44.
            labelFolder.Location = new Point(comboBoxScanType.Location.X, panelFolder.Location.Y - 10);
            labelFolder.BringToFront();
        }
    }
}
