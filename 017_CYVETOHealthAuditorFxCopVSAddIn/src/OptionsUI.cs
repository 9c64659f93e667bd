/*
 * Options page for the analyzer: three radio buttons choose the rule set, and two text boxes with
 * folder browsers set the custom rules folder and the report folder. Options converts between
 * these controls and the string dictionary the provider reads, storing the rule choice as its
 * number. A folder box gets an error icon when its text names a missing directory; this is checked
 * on leaving the box, after browsing, and from ValidateOptions. The rules folder box and its
 * browse button are enabled only while the custom option is checked.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using CYVETO.HealthAuditor.Common;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.HealthAuditor.FxCopVSAddIn
{
	public class OptionsUI : CYVETO.HealthAuditor.Common.AuditProviderOptionsPageBase, IOptionsPageBase
	{
		private System.Windows.Forms.PictureBox PictureBox12;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel panelReportPath;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox reportPathTextBox;
		private System.Windows.Forms.TextBox rulesFolderTextBox;
		private System.Windows.Forms.Button btnReportBrowse;
		private System.Windows.Forms.RadioButton customRulesRadioButton;
		private System.Windows.Forms.RadioButton defaultRulesRadioButton;
		private System.Windows.Forms.RadioButton cyvetoRulesRadioButton;
		private System.Windows.Forms.Button btnRulesBrowse;
		private TipLabel tipLabel1;		
		internal System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.FolderBrowserDialog PathBrowser;
		private System.ComponentModel.IContainer components;

		public OptionsUI()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsUI));
			this.PictureBox12 = new System.Windows.Forms.PictureBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.panelReportPath = new System.Windows.Forms.Panel();
			this.btnReportBrowse = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.reportPathTextBox = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tipLabel1 = new CYVETO.Framework.WindowsUI.TipLabel();
			this.customRulesRadioButton = new System.Windows.Forms.RadioButton();
			this.defaultRulesRadioButton = new System.Windows.Forms.RadioButton();
			this.cyvetoRulesRadioButton = new System.Windows.Forms.RadioButton();
			this.rulesFolderTextBox = new System.Windows.Forms.TextBox();
			this.btnRulesBrowse = new System.Windows.Forms.Button();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.PathBrowser = new System.Windows.Forms.FolderBrowserDialog();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox12)).BeginInit();
			this.panelReportPath.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// PictureBox12
			// 
			this.PictureBox12.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox12.Image")));
			this.PictureBox12.Location = new System.Drawing.Point(8, 32);
			this.PictureBox12.Name = "PictureBox12";
			this.PictureBox12.Size = new System.Drawing.Size(32, 32);
			this.PictureBox12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.PictureBox12.TabIndex = 95;
			this.PictureBox12.TabStop = false;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(0, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(110, 13);
			this.label7.TabIndex = 92;
			this.label7.Text = "Report Path (optional)";
			// 
			// label8
			// 
			this.label8.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label8.Location = new System.Drawing.Point(0, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(472, 3);
			this.label8.TabIndex = 94;
			// 
			// panelReportPath
			// 
			this.panelReportPath.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.panelReportPath.Controls.Add(this.label7);
			this.panelReportPath.Controls.Add(this.btnReportBrowse);
			this.panelReportPath.Controls.Add(this.label9);
			this.panelReportPath.Controls.Add(this.reportPathTextBox);
			this.panelReportPath.Controls.Add(this.PictureBox12);
			this.panelReportPath.Controls.Add(this.label8);
			this.panelReportPath.Location = new System.Drawing.Point(8, 152);
			this.panelReportPath.Name = "panelReportPath";
			this.panelReportPath.Size = new System.Drawing.Size(480, 96);
			this.panelReportPath.TabIndex = 93;
			// 
			// btnReportBrowse
			// 
			this.btnReportBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnReportBrowse.Location = new System.Drawing.Point(400, 64);
			this.btnReportBrowse.Name = "btnReportBrowse";
			this.btnReportBrowse.Size = new System.Drawing.Size(75, 23);
			this.btnReportBrowse.TabIndex = 2;
			this.btnReportBrowse.Text = "&Browse...";
			this.btnReportBrowse.Click += new System.EventHandler(this.btnReportBrowse_Click);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(64, 32);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(352, 32);
			this.label9.TabIndex = 1;
			this.label9.Text = "Specify where to save the reports generated. Defaults to your solution folder.";
			// 
			// reportPathTextBox
			// 
			this.reportPathTextBox.Location = new System.Drawing.Point(64, 64);
			this.reportPathTextBox.Name = "reportPathTextBox";
			this.reportPathTextBox.Size = new System.Drawing.Size(328, 20);
			this.reportPathTextBox.TabIndex = 0;
			this.reportPathTextBox.Leave += new System.EventHandler(this.reportPathTextBox_Leave);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 32);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 99;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(0, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 13);
			this.label1.TabIndex = 96;
			this.label1.Text = "Rules";
			// 
			// label2
			// 
			this.label2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(0, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(472, 3);
			this.label2.TabIndex = 98;
			// 
			// panel1
			// 
			this.panel1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.panel1.Controls.Add(this.tipLabel1);
			this.panel1.Controls.Add(this.customRulesRadioButton);
			this.panel1.Controls.Add(this.defaultRulesRadioButton);
			this.panel1.Controls.Add(this.cyvetoRulesRadioButton);
			this.panel1.Controls.Add(this.rulesFolderTextBox);
			this.panel1.Controls.Add(this.btnRulesBrowse);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(480, 128);
			this.panel1.TabIndex = 97;
			// 
			// tipLabel1
			// 
			 this.tipLabel1.Image = ((System.Drawing.Image)(resources.GetObject("tipLabel1.Image")));
			 this.tipLabel1.Location = new System.Drawing.Point(208, 24);
			 this.tipLabel1.Name = "tipLabel1";
			 this.tipLabel1.Size = new System.Drawing.Size(23, 22);
			 this.tipLabel1.TabIndex = 103;
			 this.tipLabel1.Tip = "The CYVETO recommended rules are all of the default FxCop rules, except for globaliz" +
				"ation rules.\r\nIn most cases, these rules are safe to exclude.";
			// 
			// customRulesRadioButton
			// 
			this.customRulesRadioButton.Location = new System.Drawing.Point(64, 72);
			this.customRulesRadioButton.Name = "customRulesRadioButton";
			this.customRulesRadioButton.Size = new System.Drawing.Size(192, 24);
			this.customRulesRadioButton.TabIndex = 102;
			this.customRulesRadioButton.Text = "&Custom rules set from this folder:";
			this.customRulesRadioButton.CheckedChanged += new System.EventHandler(this.customRulesRadioButton_CheckedChanged);
			// 
			// defaultRulesRadioButton
			// 
			this.defaultRulesRadioButton.Location = new System.Drawing.Point(64, 48);
			this.defaultRulesRadioButton.Name = "defaultRulesRadioButton";
			this.defaultRulesRadioButton.Size = new System.Drawing.Size(104, 24);
			this.defaultRulesRadioButton.TabIndex = 101;
			this.defaultRulesRadioButton.Text = "&All default rules.";
			// 
			// cyvetoRulesRadioButton
			// 
			this.cyvetoRulesRadioButton.Checked = true;
			this.cyvetoRulesRadioButton.Location = new System.Drawing.Point(64, 24);
			this.cyvetoRulesRadioButton.Name = "cyvetoRulesRadioButton";
			this.cyvetoRulesRadioButton.Size = new System.Drawing.Size(160, 24);
			this.cyvetoRulesRadioButton.TabIndex = 100;
			this.cyvetoRulesRadioButton.TabStop = true;
			this.cyvetoRulesRadioButton.Text = "&CYVETO recommended rules.";
			// 
			// rulesFolderTextBox
			// 
			this.rulesFolderTextBox.Enabled = false;
			this.rulesFolderTextBox.Location = new System.Drawing.Point(80, 96);
			this.rulesFolderTextBox.Name = "rulesFolderTextBox";
			this.rulesFolderTextBox.Size = new System.Drawing.Size(312, 20);
			this.rulesFolderTextBox.TabIndex = 3;
			this.rulesFolderTextBox.Leave += new System.EventHandler(this.rulesFolderTextBox_Leave);
			// 
			// btnRulesBrowse
			// 
			this.btnRulesBrowse.Enabled = false;
			this.btnRulesBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRulesBrowse.Location = new System.Drawing.Point(400, 96);
			this.btnRulesBrowse.Name = "btnRulesBrowse";
			this.btnRulesBrowse.Size = new System.Drawing.Size(75, 23);
			this.btnRulesBrowse.TabIndex = 2;
			this.btnRulesBrowse.Text = "&Browse...";
			this.btnRulesBrowse.Click += new System.EventHandler(this.btnRulesBrowse_Click);
			// 
			// errorProvider1
			// 
			this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider1.ContainerControl = this;
			// 
			// OptionsUI
			// 
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelReportPath);
			this.Name = "OptionsUI";
			((System.ComponentModel.ISupportInitialize)(this.PictureBox12)).EndInit();
			this.panelReportPath.ResumeLayout(false);
			this.panelReportPath.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnReportBrowse_Click(object sender, System.EventArgs e)
		{
			// Seeding the dialog with the current text opens it at that folder; cancelling leaves
			// the box unchanged.
			PathBrowser.SelectedPath = reportPathTextBox.Text;
			if (PathBrowser.ShowDialog() == DialogResult.OK)
			{
				reportPathTextBox.Text = PathBrowser.SelectedPath;
				checkDirectoryExists(reportPathTextBox);
			}
		}

		private void btnRulesBrowse_Click(object sender, System.EventArgs e)
		{
			PathBrowser.SelectedPath = rulesFolderTextBox.Text;
			if (PathBrowser.ShowDialog() == DialogResult.OK)
			{
				rulesFolderTextBox.Text = PathBrowser.SelectedPath;
				checkDirectoryExists(rulesFolderTextBox);
			}
		}

		private void reportPathTextBox_Leave(object sender, System.EventArgs e)
		{
			checkDirectoryExists(reportPathTextBox);
		}

		private void rulesFolderTextBox_Leave(object sender, System.EventArgs e)
		{
			checkDirectoryExists(rulesFolderTextBox);
		}

		/// <summary>
		/// Maps the radio buttons to the numbers 1 to 3. If none is checked it shows a message and
		/// returns 0, which the provider's ValidateOptions rejects.
		/// </summary>
		private int selectedRulesOptions
		{
			get
			{
				if (cyvetoRulesRadioButton.Checked)
				{

					return (int)Rules.CYVETORecommendedRules;
				}
				else if (defaultRulesRadioButton.Checked)
				{
					return (int)Rules.DefaultRules;
				}
				else if (customRulesRadioButton.Checked)
				{
					return (int)Rules.CustomRules;
				}
				else
				{
					MessageBox.Show("Logical error.", "FxCop - CYVETO Health Auditor", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return 0;
				}
			}

			set
			{
				// Values outside 1 to 3 match no case and keep the current selection, which starts
				// on the recommended option.
				switch (value)
				{
					case (int)Rules.CYVETORecommendedRules:
						cyvetoRulesRadioButton.Checked = true;
						break;
					case (int)Rules.DefaultRules:
						defaultRulesRadioButton.Checked = true;
						break;
					case (int)Rules.CustomRules:
						customRulesRadioButton.Checked = true;
						break;
				}
			}
		}

		#region OptionsBase members

		public void ValidateOptions()
		{
			checkDirectoryExists(reportPathTextBox);
			checkDirectoryExists(rulesFolderTextBox);
		}

		private void customRulesRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Driven by CheckedChanged, so the folder controls follow the radio state both on a
			// user click and when the Options setter selects custom.
			rulesFolderTextBox.Enabled = btnRulesBrowse.Enabled = customRulesRadioButton.Checked;
		}

		public StringDictionary Options
		{
			get
			{
				StringDictionary optionsCollection = new StringDictionary();
				optionsCollection["RulesOptions"] = selectedRulesOptions.ToString();
				optionsCollection["RulesFolder"] = rulesFolderTextBox.Text;
				optionsCollection["ReportPath"] = reportPathTextBox.Text;
				return optionsCollection;
			}
			set
			{
				// Only all-digit strings are parsed; "3" selects custom, while "x" or "-1" becomes
				// 0 and keeps the current selection.
				if (isNumeric(value["RulesOptions"]))
				{
					selectedRulesOptions = int.Parse(value["RulesOptions"]);
				}
				else
				{
					selectedRulesOptions = 0;
				}
				rulesFolderTextBox.Text = value["RulesFolder"];
				reportPathTextBox.Text = value["ReportPath"];
			}
		}

		private bool isNumeric(string inputData)
		{
			// Anchored at both ends, so the whole string must be digits; an empty string fails.
			Regex patternRegEx = new Regex(@"^\d+$");
			Match m = patternRegEx.Match(inputData);
			return m.Success;
		}

		private void checkDirectoryExists(TextBox textBox)
		{
			// An empty box is not an error because both folders are optional; setting an empty
			// error string removes the icon.
			if (textBox.Text != "" && !System.IO.Directory.Exists(textBox.Text))
			{
				errorProvider1.SetIconAlignment(textBox, ErrorIconAlignment.MiddleLeft);
				errorProvider1.SetError(textBox, "Directory not found.");
			}
			else
			{
				errorProvider1.SetError(textBox, "");
			}
		}

		enum Rules
		{
			CYVETORecommendedRules = 1,
			DefaultRules = 2,
			CustomRules = 3
		};


		#endregion
	}
}
