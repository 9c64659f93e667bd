/*
 * Lets the user add rules to the current job in one of two ways: ticking rules in a grid that
 * lists every rule not yet in the job, or creating a new rule from a typed name and a chosen rule
 * type. On load the grid is filled once from a sorted data table, and each grid row keeps its
 * rule's id in a hidden column. On OK those ids are matched back against the sorted data rows to
 * find the Rule objects to attach. The Select column's header checkbox is drawn by hand from a
 * three-state field. Header clicks set that field and cell edits recompute it, with a flag keeping
 * the two apart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using BillysDirtyChecker;
using CYVETO.Framework.WindowsUI;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Rules;
using Rule = CYVETO.CodeAuditor.Business.Rules.Rule;
using CYVETO.CodeAuditor.Common;
using CYVETO.CodeAuditor.WindowsUI.Properties;


namespace CYVETO.CodeAuditor.WindowsUI
{ 

	/// <summary>
	/// Callers read DialogResult after closing. It is OK when a rule was attached or created, No
	/// when OK was pressed with nothing ticked, and Cancel otherwise. SelectedRule and IsNewRule
	/// carry the details.
	/// </summary>
	public class Form04RulesAddRuleForm : CYVETO.Framework.WindowsUI.BaseForm
	{
		private Label label1;
		private RadioButton optExistingRule;
		private RadioButton optNewRule;
		private TextBox txtRuleName;
		private Button btnOk;
		private Button btnCancel;
		private Label lblRuleName;
        private Label lblRuleType;
        private ComboBox cboRuleType;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Holds one row per rule not already in the job, with the Rule object itself in the
        /// RuleName column; fillDatagridview builds it and sortedRows reads it.
        /// </summary>
        private DataTable m_RulesSelectDataTable;

		public Form04RulesAddRuleForm()
		{
			InitializeComponent();
            Initialize();
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.optExistingRule = new System.Windows.Forms.RadioButton();
            this.optNewRule = new System.Windows.Forms.RadioButton();
            this.txtRuleName = new System.Windows.Forms.TextBox();
            this.lblRuleName = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblRuleType = new System.Windows.Forms.Label();
            this.cboRuleType = new System.Windows.Forms.ComboBox();
            this.picRuleType = new System.Windows.Forms.PictureBox();
            this.DatagridviewRules = new System.Windows.Forms.DataGridView();
            this.Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.RuleType = new System.Windows.Forms.DataGridViewImageColumn();
            this.RuleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Operation = new System.Windows.Forms.DataGridViewImageColumn();
            this.RuleId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.trialNoticePanel = new System.Windows.Forms.Panel();
            this.lblTrialText = new System.Windows.Forms.Label();
            this.trialIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picRuleType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DatagridviewRules)).BeginInit();
            this.trialNoticePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trialIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "What would you like to do?";
            // 
            // optExistingRule
            // 
            this.optExistingRule.Checked = true;
            this.optExistingRule.Location = new System.Drawing.Point(16, 32);
            this.optExistingRule.Name = "optExistingRule";
            this.optExistingRule.Size = new System.Drawing.Size(128, 16);
            this.optExistingRule.TabIndex = 1;
            this.optExistingRule.TabStop = true;
            this.optExistingRule.Text = "&Add existing rules";
            this.optExistingRule.CheckedChanged += new System.EventHandler(this.optExistingRule_CheckedChanged);
            // 
            // optNewRule
            // 
            this.optNewRule.Location = new System.Drawing.Point(16, 350);
            this.optNewRule.Name = "optNewRule";
            this.optNewRule.Size = new System.Drawing.Size(112, 16);
            this.optNewRule.TabIndex = 3;
            this.optNewRule.Text = "&Create a new rule";
            this.optNewRule.CheckedChanged += new System.EventHandler(this.optExistingRule_CheckedChanged);
            // 
            // txtRuleName
            // 
            this.txtRuleName.Enabled = false;
            this.txtRuleName.Location = new System.Drawing.Point(126, 398);
            this.txtRuleName.MaxLength = 255;
            this.txtRuleName.Name = "txtRuleName";
            this.txtRuleName.Size = new System.Drawing.Size(236, 21);
            this.txtRuleName.TabIndex = 5;
            this.txtRuleName.TextChanged += new System.EventHandler(this.txtRuleName_TextChanged);
            // 
            // lblRuleName
            // 
            this.lblRuleName.Enabled = false;
            this.lblRuleName.Location = new System.Drawing.Point(80, 401);
            this.lblRuleName.Name = "lblRuleName";
            this.lblRuleName.Size = new System.Drawing.Size(40, 16);
            this.lblRuleName.TabIndex = 4;
            this.lblRuleName.Text = "Name:";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(312, 425);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(392, 425);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblRuleType
            // 
            this.lblRuleType.Enabled = false;
            this.lblRuleType.Location = new System.Drawing.Point(80, 373);
            this.lblRuleType.Name = "lblRuleType";
            this.lblRuleType.Size = new System.Drawing.Size(40, 16);
            this.lblRuleType.TabIndex = 142;
            this.lblRuleType.Text = "Using:";
            // 
            // cboRuleType
            // 
            this.cboRuleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRuleType.Enabled = false;
            this.cboRuleType.FormattingEnabled = true;
            this.cboRuleType.Location = new System.Drawing.Point(126, 370);
            this.cboRuleType.Name = "cboRuleType";
            this.cboRuleType.Size = new System.Drawing.Size(236, 21);
            this.cboRuleType.TabIndex = 143;
            this.cboRuleType.SelectedIndexChanged += new System.EventHandler(this.cboRuleType_SelectedIndexChanged);
            // 
            // picRuleType
            // 
            this.picRuleType.Enabled = false;
            this.picRuleType.InitialImage = global::CYVETO.CodeAuditor.WindowsUI.Properties.Resources.regex48;
            this.picRuleType.Location = new System.Drawing.Point(26, 371);
            this.picRuleType.Margin = new System.Windows.Forms.Padding(0);
            this.picRuleType.Name = "picRuleType";
            this.picRuleType.Size = new System.Drawing.Size(48, 48);
            this.picRuleType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picRuleType.TabIndex = 144;
            this.picRuleType.TabStop = false;
            // 
            // DatagridviewRules
            // 
            this.DatagridviewRules.AllowUserToAddRows = false;
            this.DatagridviewRules.AllowUserToDeleteRows = false;
            this.DatagridviewRules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DatagridviewRules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Select,
            this.RuleType,
            this.RuleName,
            this.Operation,
            this.RuleId});
            this.DatagridviewRules.Location = new System.Drawing.Point(32, 54);
            this.DatagridviewRules.MultiSelect = false;
            this.DatagridviewRules.Name = "DatagridviewRules";
            this.DatagridviewRules.RowHeadersVisible = false;
            this.DatagridviewRules.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DatagridviewRules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DatagridviewRules.ShowEditingIcon = false;
            this.DatagridviewRules.Size = new System.Drawing.Size(435, 290);
            this.DatagridviewRules.TabIndex = 145;
            this.DatagridviewRules.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DatagridviewRules_ColumnHeaderMouseClick);
            this.DatagridviewRules.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DatagridviewRules_CellPainting);
            this.DatagridviewRules.CurrentCellDirtyStateChanged += new System.EventHandler(this.DatagridviewRules_CurrentCellDirtyStateChanged);
            this.DatagridviewRules.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DatagridviewRules_CellValueChanged);
            // 
            // Select
            // 
            this.Select.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Select.Frozen = true;
            this.Select.HeaderText = "Select";
            this.Select.Name = "Select";
            this.Select.Width = 42;
            // 
            // RuleType
            // 
            this.RuleType.Frozen = true;
            this.RuleType.HeaderText = "Type";
            this.RuleType.Name = "RuleType";
            this.RuleType.Width = 35;
            // 
            // RuleName
            // 
            this.RuleName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.RuleName.FillWeight = 260F;
            this.RuleName.Frozen = true;
            this.RuleName.HeaderText = "Name";
            this.RuleName.Name = "RuleName";
            this.RuleName.Width = 310;
            // 
            // Operation
            // 
            this.Operation.Frozen = true;
            this.Operation.HeaderText = "";
            this.Operation.Name = "Operation";
            this.Operation.Width = 25;
            // 
            // RuleId
            // 
            this.RuleId.Frozen = true;
            this.RuleId.HeaderText = "RuleId";
            this.RuleId.Name = "RuleId";
            this.RuleId.ReadOnly = true;
            this.RuleId.Visible = false;
            // 
            // trialNoticePanel
            // 
            this.trialNoticePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.trialNoticePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.trialNoticePanel.Controls.Add(this.lblTrialText);
            this.trialNoticePanel.Controls.Add(this.trialIcon);
            this.trialNoticePanel.Location = new System.Drawing.Point(26, 425);
            this.trialNoticePanel.Name = "trialNoticePanel";
            this.trialNoticePanel.Size = new System.Drawing.Size(336, 42);
            this.trialNoticePanel.TabIndex = 146;
            this.trialNoticePanel.Visible = false;
            // 
            // lblTrialText
            // 
            this.lblTrialText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTrialText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTrialText.Location = new System.Drawing.Point(54, 8);
            this.lblTrialText.Name = "lblTrialText";
            this.lblTrialText.Size = new System.Drawing.Size(268, 52);
            this.lblTrialText.TabIndex = 0;
            this.lblTrialText.Text = "Please note that this trial version of CYVETO Code Auditor does not support adding n" +
                "ew rule.";
            // 
            // trialIcon
            // 
            this.trialIcon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.trialIcon.Location = new System.Drawing.Point(8, 4);
            this.trialIcon.Name = "trialIcon";
            this.trialIcon.Size = new System.Drawing.Size(32, 32);
            this.trialIcon.TabIndex = 14;
            this.trialIcon.TabStop = false;
            // 
            // Form04RulesAddRuleForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(483, 455);
            this.Controls.Add(this.trialNoticePanel);
            this.Controls.Add(this.DatagridviewRules);
            this.Controls.Add(this.picRuleType);
            this.Controls.Add(this.cboRuleType);
            this.Controls.Add(this.lblRuleType);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblRuleName);
            this.Controls.Add(this.txtRuleName);
            this.Controls.Add(this.optExistingRule);
            this.Controls.Add(this.optNewRule);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form04RulesAddRuleForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Rule - CYVETO Code Auditor";
            this.Load += new System.EventHandler(this.Form04RulesAddRuleForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picRuleType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DatagridviewRules)).EndInit();
            this.trialNoticePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trialIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void Initialize()
		{
            // The binding makes SelectedValue yield a RuleType value, which btnOk_Click casts and
            // cboRuleType_SelectedIndexChanged type-checks.
            cboRuleType.DataSource = DisplayConverter.Convert<RuleType>();
			cboRuleType.ValueMember = "Value";
			cboRuleType.DisplayMember = "DisplayName";
            // Passes null arguments, so the painting handler returns at its first guard and draws
            // nothing here.
            DatagridviewRules_CellPainting(null, null);
		}

		private void optExistingRule_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio buttons share this handler, so it runs for the button being unchecked and
			// for the one being checked; the new-rule inputs follow optNewRule.
			txtRuleName.Enabled = lblRuleName.Enabled = cboRuleType.Enabled = lblRuleType.Enabled = picRuleType.Enabled = optNewRule.Checked;
			if (optNewRule.Checked)
			{
				// In new-rule mode OK stays disabled until both a non-blank name and a type are
				// present; switching back to existing rules always re-enables it.
				if (txtRuleName.Text.Trim() == "" || cboRuleType.SelectedItem == null)
					btnOk.Enabled = false;
				else
					btnOk.Enabled = true;
			}
			else
				btnOk.Enabled = true;

            btnOk.Text = optNewRule.Checked ? "&Add" : "&Add";
		}

		private void txtRuleName_TextChanged(object sender, EventArgs e)
		{
			// Whitespace-only names count as empty, so "   " keeps OK disabled.
			btnOk.Enabled = (txtRuleName.Text.Trim() != "" && cboRuleType.SelectedItem != null);
		}

		private void cboRuleType_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnOk.Enabled = (txtRuleName.Text.Trim() != "" && cboRuleType.SelectedItem != null);
			// Skips the image update whenever SelectedValue is null or not a RuleType.
			if (cboRuleType.SelectedValue is RuleType)
			{
                picRuleType.Image = Common.RuleTypeImageBig((RuleType)cboRuleType.SelectedValue);
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
            // OK is set up front; the existing-rule branch lowers it to No when nothing was
            // ticked, and the new-rule branch keeps it even when saving fails.
            this.DialogResult = DialogResult.OK;
            Job job = Job.GetCurrentJob();
			
			
			if (optExistingRule.Checked)
			{
                bool isExistRuleSelected = false;
			    foreach (DataGridViewRow dr in DatagridviewRules.Rows)
			    {
			        // Convert.ToBoolean treats a never-touched checkbox cell, whose value is null,
			        // as false.
			        if (Convert.ToBoolean(dr.Cells["Select"].Value))
			        {
			            // Matching is by rule id text. When several rows are ticked, SelectedRule
			            // ends up as the last match.
			            foreach (DataRow r in sortedRows)
			            {
                            if (dr.Cells["RuleId"].Value.ToString() == ((Rule)r["RuleName"]).RuleId.ToString())
                            {
                                JobRule.CreateNew(job, ((Rule)r["RuleName"]));
                                isExistRuleSelected = true;
                                SelectedRule = ((Rule)r["RuleName"]);
                            }
			            }
						
			        }
			    }
                // No tells the caller nothing was added; the form still closes.
                if (!isExistRuleSelected)
                    this.DialogResult = DialogResult.No;
			    this.Close();
			}
			else
			{
			    Rule rule = null;
				// The cast relies on a selected type, which the OK button's enabling rules require
				// in this mode.
				switch ((RuleType)cboRuleType.SelectedValue)
				{
					case CYVETO.CodeAuditor.Business.RuleType.RegexRule:
						rule = CodeAuditorApplication.Instance.CreateNewRegexRule();
						break;
					case CYVETO.CodeAuditor.Business.RuleType.SnippetVisualBasicRule:
						rule = CodeAuditorApplication.Instance.CreateNewSnippetRule(SnippetLanguage.VisualBasic);
						break;
					case CYVETO.CodeAuditor.Business.RuleType.SnippetCSharp:
						rule = CodeAuditorApplication.Instance.CreateNewSnippetRule(SnippetLanguage.CSharp);
						break;
					case CYVETO.CodeAuditor.Business.RuleType.XmlValidateRule:
						rule = CodeAuditorApplication.Instance.CreateNewXmlValidateRule();
						break;
					case CYVETO.CodeAuditor.Business.RuleType.WildcardRule:
						rule = CodeAuditorApplication.Instance.CreateNewWildcardRule();
						break;
					default:
						throw new NotSupportedException(string.Format("RuleType {0} is not supported.", (RuleType)cboRuleType.SelectedValue));
				}

				// The name is taken untrimmed, so leading or trailing spaces are kept.
				rule.RuleName = txtRuleName.Text;
                SelectedRule = rule;
                JobRule.CreateNew(job, rule);
			    IsNewRule = true;

                // The project type, language and version are copied from the current job.
                rule.ProjectType = job.ProjectType;
                rule.ProjectLanguage = job.ProjectLanguage;
                rule.ProjectVersion = job.ProjectVersion;

				// Only ApplicationException is caught and shown. The form then closes normally,
				// with DialogResult still OK and the rule already attached.
				try
				{
					CodeAuditorApplication.Instance.TrySave();
				}
				catch (ApplicationException ex)
				{
					MessageBoxHelper.ShowError(this, ex.Message);
				}

				this.Close();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
            this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

        private Panel trialNoticePanel;
        private Label lblTrialText;
        private PictureBox trialIcon;
		public Rule SelectedRule;
        public bool IsNewRule;
        private DataGridView DatagridviewRules;
        private DataGridViewCheckBoxColumn Select;
        private DataGridViewImageColumn RuleType;
        private DataGridViewTextBoxColumn RuleName;
        private DataGridViewImageColumn Operation;
        private DataGridViewTextBoxColumn RuleId;
        private DataRow[] sortedRows;
        private PictureBox picRuleType;

		private void Form04RulesAddRuleForm_Load(object sender, EventArgs e)
		{
			Text = Text + " " + new Version(Application.ProductVersion).ToString(2);

            if (!CodeAuditorApplication.Instance.IsRegistered)
			{
				// Grows the form by 56 pixels so the 42-pixel-tall notice panel at the bottom edge
				// is fully shown.
				this.Height += 56;
				// With this disabled, the user stays in existing-rule mode.
				optNewRule.Enabled = false;
				trialIcon.Image = IconHelpers.IconToAlphaBitmap(System.Drawing.SystemIcons.Warning);
				trialNoticePanel.Visible = true;
			}
            fillDatagridview();
            picRuleType.Image = Resources.regex48;
		}

        private void fillDatagridview()
        {
            // Lists every rule and drops those already in the current job, comparing through their
            // RuleRow.
            Rule[] allBMRules = CodeAuditorApplication.Instance.GetRules();

            List<JobRule> allJobRules = Job.GetCurrentJob().JobRules;

            m_RulesSelectDataTable = new DataTable("Rules");
            m_RulesSelectDataTable.Columns.Add(new DataColumn("RuleName", typeof(Rule)));
            m_RulesSelectDataTable.Columns.Add(new DataColumn("Select", typeof(Boolean)));

            bool found = false;
            foreach (Rule bmRule in allBMRules)
            {
                found = false;
                foreach (JobRule jbRule in allJobRules)
                {
                    if (jbRule.RuleData.RuleRow == bmRule.RuleRow)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                    m_RulesSelectDataTable.Rows.Add(bmRule, false);
            }

            // When every rule is already in the job, the grid is left as is and sortedRows stays
            // null. The OK loop then finds no ticked rows and never reads it.
            if (m_RulesSelectDataTable.Rows.Count != 0)
            {
                DatagridviewRules.DataSource = null;
                DatagridviewRules.Rows.Clear();

                // An empty filter returns all rows, ordered by the RuleName column, which holds
                // the Rule objects themselves rather than their names.
                sortedRows = m_RulesSelectDataTable.Select("", "RuleName");

                for (int i = 0; i < sortedRows.Length; i++)
                {
                    var rule = (Rule)sortedRows[i]["RuleName"];

                    // The grid was cleared first, so each Add appends the row at index i.
                    DatagridviewRules.Rows.Add();
                    DatagridviewRules.Rows[i].Cells["RuleName"].Value = rule.RuleName;
                    DatagridviewRules.Rows[i].Cells["RuleType"].Value = Common.RuleTypeImageSmall((RuleType)rule.RuleRow.RuleType);
                    // Clearing NullValue keeps rows without a replace operation from showing the
                    // image column's default placeholder.
                    DatagridviewRules.Rows[i].Cells["Operation"].Style.NullValue = null;
                    if (rule.RuleRow.ShouldReplace)
                    {
                        DatagridviewRules.Rows[i].Cells["Operation"].Value = Resources.replace;
                    }

                    // This hidden cell is the link btnOk_Click uses to map a ticked row back to
                    // its Rule.
                    DatagridviewRules.Rows[i].Cells["RuleId"].Value = rule.RuleId;
                }
            }
        }

        /// <summary>
        /// Header checkbox state: true means all rows are ticked, false means none, and null means
        /// a mix, painted as the indeterminate image.
        /// </summary>
        bool? _selectAll = false;

        private void DatagridviewRules_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // From the mixed state (null), a click ticks all rows; from true, it clears them.
            if (e.ColumnIndex == 0)     //If user clicked a cell in the "Select All" column then:
            {
                // The flag makes CellValueChanged ignore the per-row changes made by this loop, so
                // the header state is not recomputed mid-loop.
                checkedChangedByUser = true;
                if (DatagridviewRules.Rows.Count == 0)
                    _selectAll = false;
                if (_selectAll == null)     //if check box is in Indeterminate mode
                    _selectAll = true;      //change to checked
                else
                    _selectAll = !_selectAll;   //otherwise toggle checked/unchecked

                foreach (DataGridViewRow gridViewrow in DatagridviewRules.Rows) //set checkbox cells for gridview to mirror master checkbox
                {
                    // Only cells that differ are written, which avoids needless value-change
                    // events.
                    if (Convert.ToBoolean(gridViewrow.Cells["Select"].Value) != _selectAll)
                        gridViewrow.Cells["Select"].Value = _selectAll;
                }
                checkedChangedByUser = false;                 //was result of toggle from Select All checkbox
                btnOk.Enabled = Convert.ToBoolean(_selectAll);   //enabled if any rows checked
                // Redraws the current cell's editor so a checkbox being edited shows its new
                // value.
                DatagridviewRules.RefreshEdit();
            }
        }

        /// <summary>
        /// Custom-paints only the Select column's header (row -1, column 0) as a flat box with one
        /// of three images chosen by _selectAll. Every other cell keeps the default painting.
        /// </summary>
        private void DatagridviewRules_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (sender == null || e == null)
                return;

            if (e.RowIndex != -1 || e.ColumnIndex != 0)
                return;

            using (Brush gridBrush = new SolidBrush(e.CellStyle.BackColor))
            {
                e.Graphics.FillRectangle(gridBrush, e.CellBounds);
            }

            e.Graphics.DrawLine(Pens.DarkGray, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right, e.CellBounds.Bottom - 1); 	//Bottom line
            e.Graphics.DrawLine(Pens.DarkGray, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Right, e.CellBounds.Top); 				//Top line
            e.Graphics.DrawLine(Pens.White, e.CellBounds.Left, e.CellBounds.Top + 1, e.CellBounds.Right, e.CellBounds.Top + 1); 			//Inner top line
            e.Graphics.DrawLine(Pens.DarkGray, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom); 	//Right line
            e.Graphics.DrawLine(Pens.White, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Left, e.CellBounds.Bottom); 				//Left line

            Image checkImage = Resources._checked;
            Image uncheckedImage = Resources._unchecked;
            Image indeterminateImage = Resources.Indeterminate;

            // Centres the image and shifts it one pixel up and left. For a 42-wide cell and a
            // 13-wide image at left 0: (42-13)/2 - 1 = 13. All three images are placed using the
            // checked image's size.
            int imageCoordX = e.CellBounds.Left + (e.CellBounds.Width - checkImage.Width) / 2 - 1;
            int imageCooedY = e.CellBounds.Top + (e.CellBounds.Height - checkImage.Height) / 2 - 1;

            if (_selectAll == true)
                e.Graphics.DrawImage(checkImage, imageCoordX, imageCooedY);
            else if (_selectAll == false)
                e.Graphics.DrawImage(uncheckedImage, imageCoordX, imageCooedY);
            else
                e.Graphics.DrawImage(indeterminateImage, imageCoordX, imageCooedY);

            // Handled stops the grid from drawing its own header over the image.
            e.Handled = true;
        }

        /// <summary>
        /// True only while the header toggle is writing the cells.
        /// </summary>
        bool checkedChangedByUser;
        private void DatagridviewRules_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 0)
                return;

            if (checkedChangedByUser)     //if user use check\uncheckbox in Select 
                return;                    //column, we exclude variant from Select All column

            bool isChecked = false;
            bool isNotchecked = false;

            if (DatagridviewRules.Rows.Count == 0)
                _selectAll = false;

            else if (e.ColumnIndex == 0) 	//if user changed RowSelect checkbox then
            {
                // Scans every row so the header reflects the whole grid; for example, 2 of 5
                // ticked gives a mix and sets null.
                foreach (DataGridViewRow gridViewrow in DatagridviewRules.Rows)
                    if (Convert.ToBoolean(gridViewrow.Cells["Select"].Value))
                        isChecked = true;
                    else
                        isNotchecked = true;

                if (isChecked && !isNotchecked)
                    _selectAll = true;
                else if (isNotchecked && !isChecked)
                    _selectAll = false;
                else
                    _selectAll = null;
            }

            // OK is enabled only when at least one row is ticked.
            btnOk.Enabled = isChecked;

            // Repaints the form, including the header cell with its new state.
            Refresh();
        }

        private void DatagridviewRules_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A checkbox cell raises CellValueChanged only after its edit is committed. Committing
            // on every dirty change updates the header and OK button as soon as a box is ticked,
            // not when the cell loses focus.
            if (DatagridviewRules.IsCurrentCellDirty)
            {
                DatagridviewRules.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

	}
}
