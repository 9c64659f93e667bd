/*
 * Drives the rules step of the job wizard: it shows the current job's rules in a grid, keeps each
 * rule's enabled flag in sync with the grid, and counts matching files per rule in the background.
 * Each time the form becomes visible, OnLoad fingerprints the job settings and only then offers
 * matching rules for an empty job and rebuilds the grid through DataBind. DataBind copies the
 * job's JobRule list into a fresh DataTableJobRulesDataTable, fills the image cells, and restarts
 * the file-count worker. Worker progress writes counts back into the table rows by RuleId. The
 * grid, the Enable All box and _jobRules must stay aligned, and several flags suppress the
 * handlers that would otherwise feed changes back into each other.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using CYVETO.CodeAuditor.Data.JobRule;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Rules;
using Rule = CYVETO.CodeAuditor.Business.Rules.Rule;

namespace CYVETO.CodeAuditor.WindowsUI
{
    public class Form04RulesForm : BaseForm
    {
        /// <summary>
        /// Names of the two unbound image columns, used to look their cells up by name in
        /// RefreshUnboundCells.
        /// </summary>
        private const string RULE_TYPE_COLUMN = "RuleType";
        private const string OPERATION_COLUMN = "Operation";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Label rulesCountLabel;
        private System.Windows.Forms.CheckBox selectAllCheckBox;
        private System.ComponentModel.BackgroundWorker fileCountWorker;
        private System.Windows.Forms.DataGridView DatagridviewRules;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.BindingSource dataTableJobRulesDataTableBindingSource;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isEnabledListDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewImageColumn RuleType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ruleNameListDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn searchInDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumberOfFiles;
        private System.Windows.Forms.DataGridViewImageColumn Operation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ruleTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn operationValueDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ruleIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.Panel trialNoticePanel;
        private System.Windows.Forms.Label lblTrial;
        private System.Windows.Forms.PictureBox trialIcon;

        /// <summary>
        /// Single shared instance, so fields such as previousJobSettings and the worker survive
        /// when the wizard moves to another step and back.
        /// </summary>
        private static Form04RulesForm this_form;

        /// <summary>
        /// Creates the form on first access and returns the same instance afterwards.
        /// </summary>
        public static Form04RulesForm GetForm04RulesForm {
            get {
                if (this_form == null)
                    this_form = new Form04RulesForm();
                return this_form;
            }
        }

        /// <summary>
        /// Private so that instances come only from GetForm04RulesForm.
        /// </summary>
        private Form04RulesForm()
            : base()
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
        /// <summary>
        /// Columns with a DataPropertyName are filled from the bound table, while RuleType and
        /// Operation have none and are filled by RefreshUnboundCells; the worker is set to report
        /// progress and accept cancellation, which StartScan and CancelScan rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form04RulesForm));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.DatagridviewRules = new System.Windows.Forms.DataGridView();
            this.isEnabledListDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.RuleType = new System.Windows.Forms.DataGridViewImageColumn();
            this.ruleNameListDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.searchInDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumberOfFiles = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Operation = new System.Windows.Forms.DataGridViewImageColumn();
            this.ruleTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ruleIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataTableJobRulesDataTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rulesCountLabel = new System.Windows.Forms.Label();
            this.refreshButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.selectAllCheckBox = new System.Windows.Forms.CheckBox();
            this.fileCountWorker = new System.ComponentModel.BackgroundWorker();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.trialNoticePanel = new System.Windows.Forms.Panel();
            this.lblTrial = new System.Windows.Forms.Label();
            this.trialIcon = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DatagridviewRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTableJobRulesDataTableBindingSource)).BeginInit();
            this.trialNoticePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trialIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(278, 359);
            // 
            // BaseCodeAuditorHeaderBar
            // 
            this.BaseCodeAuditorHeaderBar.BackColor = System.Drawing.Color.White;
            this.BaseCodeAuditorHeaderBar.Description = "This is where you kit up the cogs in the engine\nroom. Do it well and you'll reap the rewards.";
            this.BaseCodeAuditorHeaderBar.HeaderImage = ((System.Drawing.Image)(resources.GetObject("BaseCodeAuditorHeaderBar.HeaderImage")));
            this.BaseCodeAuditorHeaderBar.HeaderStyle = CodeAuditorHeaderBar.Style.SmallHeader;
            this.BaseCodeAuditorHeaderBar.Title = "Rules Definition";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 345);
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.Controls.Add(this.DatagridviewRules);
            this.mainPanel.Controls.Add(this.rulesCountLabel);
            this.mainPanel.Controls.Add(this.refreshButton);
            this.mainPanel.Controls.Add(this.addButton);
            this.mainPanel.Controls.Add(this.deleteButton);
            this.mainPanel.Controls.Add(this.editButton);
            this.mainPanel.Location = new System.Drawing.Point(24, 124);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(497, 171);
            this.mainPanel.TabIndex = 55;
            // 
            // DatagridviewRules
            // 
            this.DatagridviewRules.AllowUserToAddRows = false;
            this.DatagridviewRules.AllowUserToDeleteRows = false;
            this.DatagridviewRules.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DatagridviewRules.AutoGenerateColumns = false;
            this.DatagridviewRules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DatagridviewRules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isEnabledListDataGridViewCheckBoxColumn,
            this.RuleType,
            this.ruleNameListDataGridViewTextBoxColumn,
            this.searchInDataGridViewTextBoxColumn,
            this.NumberOfFiles,
            this.Operation,
            this.ruleTypeDataGridViewTextBoxColumn,
            this.ruleIdDataGridViewTextBoxColumn});
            this.DatagridviewRules.DataSource = this.dataTableJobRulesDataTableBindingSource;
            this.DatagridviewRules.Location = new System.Drawing.Point(0, 0);
            this.DatagridviewRules.Name = "DatagridviewRules";
            this.DatagridviewRules.RowHeadersVisible = false;
            this.DatagridviewRules.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DatagridviewRules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DatagridviewRules.Size = new System.Drawing.Size(496, 139);
            this.DatagridviewRules.TabIndex = 14;
            this.DatagridviewRules.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DatagridviewRules_CellMouseDown);
            this.DatagridviewRules.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DatagridviewRules_CellDoubleClick);
            this.DatagridviewRules.Sorted += new System.EventHandler(this.DatagridviewRules_Sorted);
            this.DatagridviewRules.CurrentCellDirtyStateChanged += new System.EventHandler(this.DatagridviewRules_CurrentCellDirtyStateChanged);
            this.DatagridviewRules.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DatagridviewRules_CellValueChanged);
            this.DatagridviewRules.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DatagridviewRules_CellContentClick);
            // 
            // isEnabledListDataGridViewCheckBoxColumn
            // 
            this.isEnabledListDataGridViewCheckBoxColumn.DataPropertyName = "IsEnabledList";
            this.isEnabledListDataGridViewCheckBoxColumn.FalseValue = "false";
            this.isEnabledListDataGridViewCheckBoxColumn.HeaderText = "Enabled";
            this.isEnabledListDataGridViewCheckBoxColumn.Name = "isEnabledListDataGridViewCheckBoxColumn";
            this.isEnabledListDataGridViewCheckBoxColumn.TrueValue = "true";
            this.isEnabledListDataGridViewCheckBoxColumn.Width = 50;
            // 
            // RuleType
            // 
            this.RuleType.HeaderText = "Type";
            this.RuleType.Name = "RuleType";
            this.RuleType.ReadOnly = true;
            this.RuleType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.RuleType.Width = 35;
            // 
            // ruleNameListDataGridViewTextBoxColumn
            // 
            this.ruleNameListDataGridViewTextBoxColumn.DataPropertyName = "RuleNameList";
            this.ruleNameListDataGridViewTextBoxColumn.HeaderText = "Name";
            this.ruleNameListDataGridViewTextBoxColumn.Name = "ruleNameListDataGridViewTextBoxColumn";
            this.ruleNameListDataGridViewTextBoxColumn.ReadOnly = true;
            this.ruleNameListDataGridViewTextBoxColumn.Width = 190;
            // 
            // searchInDataGridViewTextBoxColumn
            // 
            this.searchInDataGridViewTextBoxColumn.DataPropertyName = "SearchIn";
            this.searchInDataGridViewTextBoxColumn.HeaderText = "Search In";
            this.searchInDataGridViewTextBoxColumn.Name = "searchInDataGridViewTextBoxColumn";
            this.searchInDataGridViewTextBoxColumn.ReadOnly = true;
            this.searchInDataGridViewTextBoxColumn.Width = 95;
            // 
            // NumberOfFiles
            // 
            this.NumberOfFiles.DataPropertyName = "NumberOfFiles";
            this.NumberOfFiles.HeaderText = "# of Files";
            this.NumberOfFiles.Name = "NumberOfFiles";
            this.NumberOfFiles.ReadOnly = true;
            this.NumberOfFiles.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.NumberOfFiles.Width = 80;
            // 
            // Operation
            // 
            this.Operation.HeaderText = "";
            this.Operation.Name = "Operation";
            this.Operation.ReadOnly = true;
            this.Operation.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Operation.Width = 25;
            // 
            // ruleTypeDataGridViewTextBoxColumn
            // 
            this.ruleTypeDataGridViewTextBoxColumn.DataPropertyName = "RuleType";
            this.ruleTypeDataGridViewTextBoxColumn.HeaderText = "RuleType";
            this.ruleTypeDataGridViewTextBoxColumn.Name = "ruleTypeDataGridViewTextBoxColumn";
            this.ruleTypeDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ruleTypeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ruleTypeDataGridViewTextBoxColumn.Visible = false;
            // 
            // ruleIdDataGridViewTextBoxColumn
            // 
            this.ruleIdDataGridViewTextBoxColumn.DataPropertyName = "RuleId";
            this.ruleIdDataGridViewTextBoxColumn.HeaderText = "RuleId";
            this.ruleIdDataGridViewTextBoxColumn.Name = "ruleIdDataGridViewTextBoxColumn";
            this.ruleIdDataGridViewTextBoxColumn.Visible = false;
            // 
            // dataTableJobRulesDataTableBindingSource
            // 
            this.dataTableJobRulesDataTableBindingSource.DataSource = typeof(CYVETO.CodeAuditor.Data.JobRule.DataTableJobRulesDataTable);
            // 
            // rulesCountLabel
            // 
            this.rulesCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rulesCountLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rulesCountLabel.Location = new System.Drawing.Point(85, 153);
            this.rulesCountLabel.Name = "rulesCountLabel";
            this.rulesCountLabel.Size = new System.Drawing.Size(141, 16);
            this.rulesCountLabel.TabIndex = 13;
            this.rulesCountLabel.Text = "Total Enabled: 0 of 0";
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.refreshButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.refreshButton.Location = new System.Drawing.Point(0, 147);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(75, 23);
            this.refreshButton.TabIndex = 12;
            this.refreshButton.Text = "&Refresh";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.addButton.Location = new System.Drawing.Point(261, 147);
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
            this.deleteButton.Location = new System.Drawing.Point(422, 147);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(75, 23);
            this.deleteButton.TabIndex = 9;
            this.deleteButton.Text = "Re&move";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.editButton.Location = new System.Drawing.Point(341, 147);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 7;
            this.editButton.Text = "&Edit...";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // selectAllCheckBox
            // 
            this.selectAllCheckBox.AutoSize = true;
            this.selectAllCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.selectAllCheckBox.Location = new System.Drawing.Point(43, 104);
            this.selectAllCheckBox.Name = "selectAllCheckBox";
            this.selectAllCheckBox.Size = new System.Drawing.Size(78, 18);
            this.selectAllCheckBox.TabIndex = 140;
            this.selectAllCheckBox.Text = "&Enable All";
            this.selectAllCheckBox.CheckedChanged += new System.EventHandler(this.selectAllCheckBox_CheckedChanged);
            // 
            // fileCountWorker
            // 
            this.fileCountWorker.WorkerReportsProgress = true;
            this.fileCountWorker.WorkerSupportsCancellation = true;
            this.fileCountWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.fileCountWorker_DoWork);
            this.fileCountWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.fileCountWorker_RunWorkerCompleted);
            this.fileCountWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.fileCountWorker_ProgressChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "search.png");
            this.imageList1.Images.SetKeyName(1, "replace.png");
            // 
            // trialNoticePanel
            // 
            this.trialNoticePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trialNoticePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.trialNoticePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.trialNoticePanel.Controls.Add(this.lblTrial);
            this.trialNoticePanel.Controls.Add(this.trialIcon);
            this.trialNoticePanel.Location = new System.Drawing.Point(24, 299);
            this.trialNoticePanel.Name = "trialNoticePanel";
            this.trialNoticePanel.Size = new System.Drawing.Size(497, 42);
            this.trialNoticePanel.TabIndex = 141;
            this.trialNoticePanel.Visible = false;
            // 
            // lblTrial
            // 
            this.lblTrial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTrial.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTrial.Location = new System.Drawing.Point(64, 8);
            this.lblTrial.Name = "lblTrial";
            this.lblTrial.Size = new System.Drawing.Size(415, 32);
            this.lblTrial.TabIndex = 0;
            this.lblTrial.Text = "Please note that this trial version of CYVETO Code Auditor does not support editing rules, all rules are read-only.";
            // 
            // trialIcon
            // 
            this.trialIcon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.trialIcon.Location = new System.Drawing.Point(8, 4);
            this.trialIcon.Name = "trialIcon";
            this.trialIcon.Size = new System.Drawing.Size(48, 40);
            this.trialIcon.TabIndex = 14;
            this.trialIcon.TabStop = false;
            // 
            // Form04RulesForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(544, 393);
            this.Controls.Add(this.trialNoticePanel);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.selectAllCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.Name = "Form04RulesForm";
            this.VisibleChanged += new System.EventHandler(this.Form04RulesForm_VisibleChanged);
            this.Load += new System.EventHandler(this.Form04RulesForm_Load);
            this.Controls.SetChildIndex(this.selectAllCheckBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.BaseCodeAuditorHeaderBar, 0);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.Controls.SetChildIndex(this.trialNoticePanel, 0);
            this.panel1.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DatagridviewRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTableJobRulesDataTableBindingSource)).EndInit();
            this.trialNoticePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trialIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// This refreshes unbound cells e.g. Rule Type and Operation columns
        /// </summary>
        private void RefreshUnboundCells() {
            // Requires the grid to be bound to a DataTable, as DataBind does, because each
            // DataBoundItem is cast to a DataRowView.
            foreach (DataGridViewRow datagridRules in DatagridviewRules.Rows) {
                DataRowView drv = (DataRowView)datagridRules.DataBoundItem;
                DataTableJobRulesRow jobRuleRow = ((DataTableJobRulesRow)drv.Row);

                // Rows with no rule type keep an empty Type cell.
                if (!jobRuleRow.IsRuleTypeNull()) {
                    datagridRules.Cells[RULE_TYPE_COLUMN].Value = Common.RuleTypeImageSmall((RuleType)jobRuleRow.RuleType);
                    datagridRules.Cells[RULE_TYPE_COLUMN].ToolTipText = DisplayConverter.GetName(((RuleType)jobRuleRow.RuleType));
                }

                if (!jobRuleRow.IsShouldReplaceNull() && jobRuleRow.ShouldReplace == true) {
                    datagridRules.Cells[OPERATION_COLUMN].Value = Properties.Resources.replace;
                    datagridRules.Cells[OPERATION_COLUMN].ToolTipText = "Replace";
                }
                else {
                    // Only replacing rules get an icon; other rows show nothing instead of the
                    // image column's default placeholder.
                    datagridRules.Cells[OPERATION_COLUMN].Style.NullValue = null;
                }

                // Disabled rules are drawn greyed out, enabled ones in the normal text colour.
                if (jobRuleRow.IsEnabledList == false) {
                    datagridRules.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlDark;
                }
                else {
                    datagridRules.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid from the current job's rules and restarts the file-count scan.
        /// </summary>
        private void DataBind(bool refreshFilesToScan)
        {
            // Unbinds first so the old table's rows are gone before the new table is built.
            DatagridviewRules.SelectionChanged -= rulesListView_SelectedIndexChanged;
            DatagridviewRules.DataSource = null;
            DatagridviewRules.Rows.Clear();
            _jobRules = _job.JobRules;
            if (_jobRules.Count > 0)
            {
                // Sorts _jobRules in place, so the grid's row order matches list order, which
                // editItem and rulesListView_SelectedIndexChanged depend on when they use a row
                // index as a list position.
                _jobRules.Sort(JobRuleComparer.Ordinal);
                DataTableJobRulesDataTable dataTableJobRulesDataTable = new DataTableJobRulesDataTable();
                
                foreach (JobRule jobRule in _jobRules)
                {
                    DataTableJobRulesRow jobRuleRow = (DataTableJobRulesRow)dataTableJobRulesDataTable.NewRow();
                    jobRuleRow.IsEnabledList = jobRule.IsEnabled;
                    jobRuleRow.RuleType = jobRule.RuleData.RuleRow.RuleType;
                    jobRuleRow.RuleNameList = jobRule.RuleName;
                    jobRuleRow.SearchIn = jobRule.RuleData.FileFilter;
                    // Placeholder text until fileCountWorker_ProgressChanged writes the count for
                    // this RuleId.
                    jobRuleRow.NumberOfFiles = "Reading...";
                    jobRuleRow.ShouldReplace = jobRule.RuleData.RuleRow.ShouldReplace;
                    jobRuleRow.RuleId = jobRule.RuleId;
                    
                    dataTableJobRulesDataTable.Rows.Add(jobRuleRow);
                }

                // The select-all handler is switched off while the new table is bound, so it
                // cannot push its own state onto the rows.
                shouldUpdateAllCheckBoxes = false;
                DatagridviewRules.DataSource = dataTableJobRulesDataTable;
                shouldUpdateAllCheckBoxes = true;
                // Selection changes during binding must not move the binding position; the handler
                // is reattached at the end of DataBind.
                DatagridviewRules.SelectionChanged -= rulesListView_SelectedIndexChanged;
                RefreshUnboundCells();

                editButton.Enabled = true;
                deleteButton.Enabled = true;
                DatagridviewRules.Enabled = true;
                selectAllCheckBox.Enabled = true;
            }
            else 
            {
                // With no rules, the editing controls are disabled and Enable All is shown
                // checked.
                editButton.Enabled = false;
                deleteButton.Enabled = false;
                DatagridviewRules.Enabled = false;
                selectAllCheckBox.Enabled = false;
                selectAllCheckBox.Checked = true;
            }
            // The scan starts even for an empty job.
            StartScan();

            // Next is enabled only when at least one rule is enabled.
            IsNextEnabled = shouldEnableNext();
            DatagridviewRules.SelectionChanged += rulesListView_SelectedIndexChanged;
            updateRulesCount();
        }

        /// <summary>
        /// This refreshes the enabled rules count label.
        /// </summary>
        private void updateRulesCount()
        {
           // Counts from _jobRules rather than the grid; with 5 rules of which 3 are enabled, the
           // label reads "Total Enabled: 3 of 5".
           int cntRulesEnabled = 0;
           foreach (JobRule rule in _jobRules)
           {
               if (rule.IsEnabled) cntRulesEnabled++;
           }

            rulesCountLabel.Text = "Total Enabled: " + cntRulesEnabled.ToString() + " of " + _jobRules.Count.ToString();
        }

        /// <summary>
        /// This decides whether the Next button should be enabled.
        /// If there is at least one enabled rule then we can enable this button.
        /// </summary>
        private bool shouldEnableNext()
        {
            // Returns false for an empty list.
            foreach (JobRule jr in _jobRules)
                if (jr.IsEnabled) return true;
            
            return false;
        }

        private void editItem()
        {
            // Does nothing when no row is selected or when editing is switched off because the job
            // has no rules.
            if (DatagridviewRules.SelectedRows.Count == 0 || editButton.Enabled == false) return;
            using (Form04RulesEditRuleForm f = new Form04RulesEditRuleForm())
            {
                // The rule's position in _jobRules is looked up by the selected row's RuleId, so
                // it stays correct when the user has sorted the grid.
                DataRowView selectedDrv = (DataRowView)DatagridviewRules.SelectedRows[0].DataBoundItem;
                int selectedRuleId = ((DataTableJobRulesRow)selectedDrv.Row).RuleId;
                int jobRulePosition = _jobRules.FindIndex(delegate(JobRule jr) { return jr.RuleId == selectedRuleId; });
                f.JobRulePosition = jobRulePosition;
                
                f.ShowInTaskbar = false;
                f.ShowDialog(this);

                // Rebinding leaves row 0 selected, so that row is cleared before the edited row is
                // reselected and scrolled into view; this assumes the list still has a row at
                // jobRulePosition.
                DataBind(false);
                
                this.DatagridviewRules.Rows[0].Selected = false;
                this.DatagridviewRules.Rows[jobRulePosition].Selected = true;
                DatagridviewRules.FirstDisplayedScrollingRowIndex = jobRulePosition;
            }
        }

        public void FocusOnRuleByIndex(int ruleIndex)
        {
            // Clears every current selection so that only the requested row ends up selected.
            foreach (DataGridViewRow previousRow in DatagridviewRules.SelectedRows)
            {
                previousRow.Selected = false;
            }

            this.DatagridviewRules.Rows[ruleIndex].Selected = true;
        }

        public void FocusOnRuleByID(int ruleID)
        {
            // Selects every row with the given RuleId without clearing the rows already selected.
            foreach (DataGridViewRow previousRow in DatagridviewRules.Rows)
            {
                DataRowView drv = (DataRowView)previousRow.DataBoundItem;
                DataTableJobRulesRow jobRuleRow = ((DataTableJobRulesRow)drv.Row);
                if (jobRuleRow.RuleId == ruleID)
                {
                    previousRow.Selected = true;
                }
            }
        }
        #region event handlers
        /// <summary>
        /// Load fires only once for this shared instance, so the per-visit refresh runs on every
        /// change to visible.
        /// </summary>
        private void Form04RulesForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.OnLoad();
            }
        }

        /// <summary>
        /// One-time layout. The main panel ends at 124 + 171 = 295 and the notice panel starts at
        /// 299 with height 42, so adding 46 lets the main panel cover the gap and the notice's
        /// space when the notice is hidden.
        /// </summary>
        private void Form04RulesForm_Load(object sender, EventArgs e)
        {
            trialIcon.Image = Framework.WindowsUI.IconHelpers.IconToAlphaBitmap(System.Drawing.SystemIcons.Warning);

            if (!CodeAuditorApplication.Instance.IsRegistered) {
                // The panel should be in the extended height state and the trial notice visible
                trialNoticePanel.Visible = true;
            }
            else {
                // Extend the height of the main panel
                mainPanel.Height += 46;
            }
        }

        /// <summary>
        /// Refreshes the edit button text on every visit and rebuilds the grid only when the job
        /// settings changed.
        /// </summary>
        private void OnLoad()
        {
            if (CodeAuditorApplication.Instance.IsRegistered)
                this.editButton.Text = "&Edit...";
            else
                this.editButton.Text = "&View";

            _job = Job.GetCurrentJob();

            // grab all the settings that should cause the rules to repopulate
            StringBuilder sb = new StringBuilder();
            // The fingerprint joins the job name, type, language, version and each enabled path
            // with its exception; disabled paths do not count.
            sb.Append(_job.JobName);
            sb.Append(DisplayConverter.GetName(_job.ProjectType));
            sb.Append(DisplayConverter.GetName(_job.ProjectLanguage));
            sb.Append(DisplayConverter.GetName(_job.ProjectVersion));
            foreach (Business.Path onePath in _job.Paths)
            {
                if (onePath.Enabled)
                {
                    sb.Append(onePath.PathLocation);
                    sb.Append(onePath.PathException);
                }
            }

            // only reload if those settings have changed
            if (sb.ToString() != previousJobSettings)
            {
                previousJobSettings = sb.ToString();

                // Adds all the rules, IF we find none already.
                AutoAddRules();

                DataBind(true);
                if (_jobRules.Count > 0)
                {
                    // Keeps the binding position for _jobRules on the first rule, matching the
                    // selected row.
                    this.BindingContext[_jobRules].Position = 0;
                    DatagridviewRules.Rows[0].Selected = true;
                }

                // The select-all handler is turned off so that setting the box from the rules does
                // not write that state back to every row.
                shouldUpdateAllCheckBoxes = false;
                this.updateSelectAllCheckBox();
                shouldUpdateAllCheckBoxes = true;
            }
        }

        /// <summary>
        /// The scan is cancelled after the wizard switches to the previous step; OnNext does the
        /// same for the next step.
        /// </summary>
        protected override void OnBack()
        {
            Form03SelectFilesForm form = Form03SelectFilesForm.GetForm03SelectFilesForm;
            this.DisplayForm(form);
            CancelScan();
        }

        protected override void OnNext()
        {
            Form05EmailAndScheduleForm form = Form05EmailAndScheduleForm.GetForm05EmailAndScheduleForm;
            this.DisplayForm(form);
            CancelScan();
        }

        //Checks where the item has been checked.  If all items are checked then the "Select all" checkbox will be set to checked.
        //If none of the items are checked then the "Select all" checkbox will be set to false. Otherwise it will be set to the NULL value.
        private void updateSelectAllCheckBox()
        {
            // Stops scanning as soon as both an enabled and a disabled rule are found; an empty
            // list matches no case and leaves the box unchanged.
            bool isSomethingChecked = false;
            bool isSomethingUnchecked = false;

            foreach (JobRule jr in _jobRules)
            {
                if (jr.IsEnabled) { isSomethingChecked = true; } else { isSomethingUnchecked = true; }
                if (isSomethingChecked && isSomethingUnchecked) break;
            }

            if (isSomethingChecked && !isSomethingUnchecked)
            { selectAllCheckBox.CheckState = CheckState.Checked; }
            if (isSomethingUnchecked && !isSomethingChecked)
            { selectAllCheckBox.CheckState = CheckState.Unchecked; }

            if (isSomethingChecked && isSomethingUnchecked)
            { selectAllCheckBox.CheckState = CheckState.Indeterminate; }
        }

        private void updateRuleIsEnabled(int iRuleId, Boolean isChecked)
        {
            // Updates only the first rule with that id; an unknown id changes nothing.
            foreach (JobRule jr in _jobRules)
            {
                if (jr.RuleId == iRuleId) { jr.IsEnabled = isChecked; break; }
            }            
        }

        //Checks all of the check boxes when the "Select all" checkbox is checked.
        private void selectAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped when code, not the user, set the box's state.
            if (shouldUpdateAllCheckBoxes)
            {
                // While this flag is set, CellValueChanged returns early, so any row changes
                // raised here do not reset the select-all box mid-loop.
                isTopCheckBoxCheckStateChangedByUser = true;
                // Indeterminate counts as not checked, so it disables every rule.
                bool isChecked = ((CheckBox)sender).CheckState == CheckState.Checked;
                
                foreach (DataGridViewRow datagridRules in DatagridviewRules.Rows) {
                    DataRowView drv = (DataRowView)datagridRules.DataBoundItem;
                    DataTableJobRulesRow jobRuleRow = ((DataTableJobRulesRow)drv.Row);
                    jobRuleRow.IsEnabledList = isChecked;
                    updateRuleIsEnabled(jobRuleRow.RuleId, isChecked);
                }

                updateRulesCount();
                IsNextEnabled = shouldEnableNext();
                isTopCheckBoxCheckStateChangedByUser = false;

                // Repaints the rows so their colours match the new enabled state.
                RefreshUnboundCells();
            }
        }

        private void DatagridviewRules_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to the Enabled checkbox column, index 0, and ignores the header row.
            if (e.RowIndex == -1 || e.ColumnIndex != 0) return;
            if (isTopCheckBoxCheckStateChangedByUser) return;

            DataRowView drv = (DataRowView)DatagridviewRules.Rows[e.RowIndex].DataBoundItem;
            DataTableJobRulesRow jobRuleRow = ((DataTableJobRulesRow)drv.Row);
            // Reads the committed value from the bound row and copies it onto the matching
            // JobRule.
            updateRuleIsEnabled(jobRuleRow.RuleId, jobRuleRow.IsEnabledList);
            
            shouldUpdateAllCheckBoxes = false;
            this.updateSelectAllCheckBox();
            shouldUpdateAllCheckBoxes = true;

            updateRulesCount();
            IsNextEnabled = shouldEnableNext();
        }

        private void DatagridviewRules_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a checkbox edit at once, so CellValueChanged fires on the click instead of
            // when the cell loses focus.
            if (DatagridviewRules.IsCurrentCellDirty)
            {
                DatagridviewRules.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        //Move the binding position to whichever rule has been selected.
        private void rulesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DatagridviewRules.SelectedRows.Count == 0) return;
            // Moves the binding position to the selected row's index, treating it as a position in
            // _jobRules.
            this.BindingContext[_jobRules].Position = DatagridviewRules.SelectedRows[0].Index;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            using (Form04RulesAddRuleForm form = new Form04RulesAddRuleForm())
            {
                form.ShowInTaskbar = false;
                form.ShowDialog(this);

                // On OK the grid is rebuilt so the added rule appears, then selected; a rule
                // flagged as new is opened for editing straight away.
                if (form.DialogResult == DialogResult.OK)
                {
                    DataBind(false);
                    this.SelectItemInListView(form.SelectedRule);
                    if (form.IsNewRule) {
                        this.editItem();
                    }
                }
            }
        }

        private void SelectItemInListView(Rule rule) {
            // Falls back to row 0 when no row has the rule's id, so the grid must have at least
            // one row.
            int rowIndex = 0;
            foreach (DataGridViewRow datagridRules in DatagridviewRules.Rows) {

                DataRowView drv = (DataRowView)datagridRules.DataBoundItem;
                DataTableJobRulesRow jobRuleRow = ((DataTableJobRulesRow)drv.Row);

                if (jobRuleRow.RuleId == rule.RuleId) {
                    rowIndex = datagridRules.Index;
                    break;
                }
            }

            DatagridviewRules.Rows[rowIndex].Selected = true;

        }

        private void editButton_Click(object sender, EventArgs e)
        {
            this.editItem();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // Nothing happens without rows or a selection, or when the user does not answer Yes.
            if (DatagridviewRules.Rows.Count == 0 || DatagridviewRules.SelectedRows.Count == 0) return;

            DialogResult result = Framework.WindowsUI.MessageBoxHelper.ShowQuestion(this, "Do you want to remove selected rules from the current job?", MessageBoxButtons.YesNo);
            if (result != DialogResult.Yes) return;

            // When every row is being removed, the running scan is cancelled.
            if (DatagridviewRules.Rows.Count == DatagridviewRules.SelectedRows.Count)
                CancelScan();
            
            // Retain selected rule position
            int position = DatagridviewRules.SelectedRows[0].Index;

            this.Cursor = Cursors.WaitCursor;

            // Each rule in _jobRules is compared against every selected row by RuleId and deleted
            // on a match.
            foreach (JobRule jr in _jobRules) {
                for (int i = DatagridviewRules.SelectedRows.Count - 1; i >= 0; i--) {
                    DataRowView drv = (DataRowView)DatagridviewRules.SelectedRows[i].DataBoundItem;
                    DataTableJobRulesRow jobRuleRow = ((DataTableJobRulesRow)drv.Row);

                    if (jr.RuleId == jobRuleRow.RuleId) { jr.Delete(); }
                }
            }

            this.Cursor = Cursors.Default;
            // The deletions are saved before the grid is rebuilt from the job.
            CodeAuditorApplication.Instance.TrySave();

            DataBind(false);

            // After rebinding, the old position is clamped to the new last row: with 5 rules and
            // position 4 removed, 4 rules remain and row 3 is selected.
            if (_jobRules == null || _jobRules.Count == 0) return;
            
            // select previous item
            if (position >= _jobRules.Count)
                position = _jobRules.Count - 1;
            DatagridviewRules.Rows[position].Selected = true;
            
        }

        /// <summary>
        /// Rebuilds the grid from the job and rescans counts, then selects the first rule.
        /// </summary>
        private void refreshButton_Click(object sender, EventArgs e)
        {
            this.DataBind(true);
            if (_jobRules.Count > 0)
            {
                this.BindingContext[_jobRules].Position = 0;
                DatagridviewRules.Rows[0].Selected = true;
            }
        }
        #endregion event handlers

        #region private methods
        /// <summary>
        /// Offers rules only when the job has none, and returns true only when the user accepts and
        /// the rules were added.
        /// </summary>
        private Boolean AutoAddRules()
        {
            if (_job.JobRules.Count == 0) {
                List<Rule> rules = new List<Rule>();
                
                ProjectType projectType = _job.ProjectType;
                ProjectLanguage projectLanguage = _job.ProjectLanguage;
                ProjectVersion projectVersion = _job.ProjectVersion;

                List<Rule> allRules = new List<Rule>(CodeAuditorApplication.Instance.GetRules());

                // Only load the rule types we should be interested in.
                foreach(Rule rule in allRules)
                {
                    // A rule matches on project type when either side is General, the types are
                    // equal, or one is Windows and the other is WindowsForms or WebForms; a
                    // WindowsForms job accepts a Windows rule, but a Web job rejects a WebForms
                    // rule.
                    if (projectType == ProjectType.All
                        || rule.ProjectType == ProjectType.All
                        || (projectType == ProjectType.AllNet && (rule.ProjectType == ProjectType.WindowsForm || rule.ProjectType == ProjectType.WebForm))
                        || (rule.ProjectType == ProjectType.AllNet && (projectType == ProjectType.WindowsForm || projectType == ProjectType.WebForm))
                        || projectType == rule.ProjectType) {
                        // Language and version each match when either side is Generic or both are
                        // equal, and all three checks must pass.
                        if (projectLanguage == ProjectLanguage.All || rule.ProjectLanguage == ProjectLanguage.All || projectLanguage == rule.ProjectLanguage) {
                            if (projectVersion == ProjectVersion.All || rule.ProjectVersion == ProjectVersion.All || projectVersion == rule.ProjectVersion) {
                                rules.Add(rule);
                            }
                        }
                    }
                }

                // Don't bother with prompting if there are no rules to add.
                if (rules.Count == 0){ return false; }
                
                // Prompt the user about rule importing.
                string messageText = "This job currently does not have any rules.{0}Do you want to add all {1} rules that match the following properties?{0}{0}Project Type: {2}";
                messageText = string.Format(messageText, Environment.NewLine, rules.Count, DisplayConverter.GetName(projectType));
                // The language and version lines are added to the prompt only for these project
                // types.
                if (projectType == ProjectType.All
                    || projectType == ProjectType.WindowsForm
                    || projectType == ProjectType.AllNet
                    || projectType == ProjectType.ASPNetUpgrade
                    || projectType == ProjectType.WebForm) {
                        messageText += string.Format("{0}Project Language: {1}{0}Project Version: {2}", Environment.NewLine, DisplayConverter.GetName(projectLanguage), DisplayConverter.GetName(projectVersion));
                }
                DialogResult dialogResult = Framework.WindowsUI.MessageBoxHelper.ShowQuestion(this, messageText, MessageBoxButtons.YesNo);
                
                if (dialogResult == DialogResult.Yes) {
                    // Import all the rules
                    foreach (Rule rule in rules) {
                        // Each matching rule is attached to the job through JobRule.CreateNew.
                        Business.JobRule.CreateNew(_job, rule);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This starts scanning for matches in each rule to populate the number of files found.
        /// </summary>
        public void StartScan()
        {
            // A running scan cannot be restarted directly, so it is cancelled and autoRefresh asks
            // the completion handler to start a new run.
            if (fileCountWorker.IsBusy)
            {
                fileCountWorker.CancelAsync();
                autoRefresh = true;
            }
            else
            {
                fileCountWorker.RunWorkerAsync();
                // Refresh stays disabled until a run finishes without being restarted.
                refreshButton.Enabled = false;
            }
        }

        public void CancelScan()
        {
            // Requests cancellation only for a running scan that has not already been asked to
            // stop.
            if (fileCountWorker.IsBusy && !fileCountWorker.CancellationPending) fileCountWorker.CancelAsync();
        }

        private void fileCountWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the handler is attached only for this run and removed
            // when Start returns.
            TargetCounter targetCounter = new TargetCounter();
            targetCounter.RuleCounted += new EventHandler<RuleCountedEventArgs>(fileCountWorker_RuleCounted);
            // The current job is fetched again here and passed to the counter together with the
            // DoWorkEventArgs.
            targetCounter.Start(Job.GetCurrentJob(), e);
            targetCounter.RuleCounted -= new EventHandler<RuleCountedEventArgs>(fileCountWorker_RuleCounted);
        }

        private void fileCountWorker_RuleCounted(object sender, RuleCountedEventArgs e)
        {
            // Raised on the worker thread; ReportProgress hands the event args to ProgressChanged
            // on the UI thread, and the 0 percentage carries no meaning.
            fileCountWorker.ReportProgress(0,e);
        }

        private void fileCountWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            RuleCountedEventArgs ruleCountedEventArgs = (RuleCountedEventArgs)e.UserState;
            // Finds the row by RuleId and writes the count into the table; a rule with no row is
            // skipped.
            foreach (DataGridViewRow datagridRules in DatagridviewRules.Rows) {
                DataRowView drv = (DataRowView)datagridRules.DataBoundItem;
                DataTableJobRulesRow jobRuleRow = ((DataTableJobRulesRow)drv.Row);

                if (jobRuleRow.RuleId == ruleCountedEventArgs.Rule.RuleId) {
                    jobRuleRow.NumberOfFiles = ruleCountedEventArgs.Count.ToString();
                    break;
                }
            }
        }

        private void fileCountWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A run cancelled by StartScan is restarted once and autoRefresh is cleared; any other
            // ending, including a CancelScan cancel, re-enables Refresh.
            if (e.Cancelled && autoRefresh)
            {
                autoRefresh = false;
                fileCountWorker.RunWorkerAsync();
            }
            else
            {
                refreshButton.Enabled = true;
            }
        }

        private void DatagridviewRules_Sorted(object sender, EventArgs e)
        {
            // Unbound cell values do not follow the bound rows through a sort, so the images and
            // colours are filled in again.
            RefreshUnboundCells();
        }
        #endregion private methods

        /// <summary>
        /// False while code sets the Enable All box itself, so its handler does not overwrite every
        /// rule.
        /// </summary>
        private bool shouldUpdateAllCheckBoxes = true;
        private Job _job;
        private List<JobRule> _jobRules;
        /// <summary>
        /// Fingerprint of the job settings from the last rebuild, compared in OnLoad.
        /// </summary>
        private String previousJobSettings;
        private Boolean isTopCheckBoxCheckStateChangedByUser = false;
        private Boolean autoRefresh = false;
        /// <summary>
        /// Set when the mouse goes down on the header row, so that a header double-click does not
        /// open the edit dialog.
        /// </summary>
        private Boolean isClickingOnColumn = false;

        private void DatagridviewRules_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click clears the flag and skips editing.
            if (isClickingOnColumn == true) { isClickingOnColumn = false; return; }
            editItem();
        }

        private void DatagridviewRules_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Handles clicks on the Enabled checkbox in column 0 of a data row.
            if ((DatagridviewRules.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) && e.ColumnIndex == 0 && e.RowIndex != -1)
            {//Set the row colour to match the check state and update the "select all" box
                // Recolours the row at once and copies the new value onto the matching JobRule,
                // then refreshes the select-all box and the count.
                // The edited value is the box as clicked: Mono commits the cell's Value only when
                // the current cell changes, and raises this event before that.
                Boolean isChecked = (bool)DatagridviewRules.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue;
                DatagridviewRules.Rows[e.RowIndex].DefaultCellStyle.ForeColor = isChecked ? System.Drawing.SystemColors.WindowText : System.Drawing.SystemColors.ControlDark;

                DataRowView drv = (DataRowView)DatagridviewRules.Rows[e.RowIndex].DataBoundItem;
                DataTableJobRulesRow jobRuleRow = ((DataTableJobRulesRow)drv.Row);
                updateRuleIsEnabled(jobRuleRow.RuleId, isChecked);

                updateSelectAllCheckBox();
                updateRulesCount();
            }
        }

        private void DatagridviewRules_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            isClickingOnColumn = e.RowIndex == -1;
        }
    }
}
