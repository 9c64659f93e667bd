/*
 * Shows editor and tab-display preferences as check boxes and a spin box. Initialize copies the
 * values in from the shared Settings.Default object, and Save writes them back. Initialize must
 * run before Save, because Save writes through the settings reference that only Initialize
 * assigns. The control only changes the in-memory settings object and never persists it itself.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using qualenex.SnippetCompiler.Configuration;

namespace qualenex.SnippetCompiler.Controls.Options
{
	internal class EditorControl : System.Windows.Forms.UserControl, ISettingsControl
	{
		/// <summary>
		/// Initialize sets this to Settings.Default, so Save edits the same shared instance the
		/// rest of the application reads.
		/// </summary>
		private qualenex.SnippetCompiler.Configuration.Settings _settings;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.NumericUpDown spacesPerTabTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkShowLineNumbers;
		private System.Windows.Forms.CheckBox chkEnableBraceMatching;
		private System.Windows.Forms.CheckBox chkShowWhiteSpace;
		private System.Windows.Forms.CheckBox chkInsertSpacesForTabs;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.CheckBox chkAsteriskOnTab;
		private System.Windows.Forms.CheckBox chkShowPathOnTab;
		private System.Windows.Forms.CheckBox chkDisplayMultipleTabRows;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EditorControl()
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
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.spacesPerTabTextBox = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.chkShowLineNumbers = new System.Windows.Forms.CheckBox();
            this.chkEnableBraceMatching = new System.Windows.Forms.CheckBox();
            this.chkShowWhiteSpace = new System.Windows.Forms.CheckBox();
            this.chkInsertSpacesForTabs = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkAsteriskOnTab = new System.Windows.Forms.CheckBox();
            this.chkShowPathOnTab = new System.Windows.Forms.CheckBox();
            this.chkDisplayMultipleTabRows = new System.Windows.Forms.CheckBox();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spacesPerTabTextBox)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.spacesPerTabTextBox);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.chkShowLineNumbers);
            this.groupBox4.Controls.Add(this.chkEnableBraceMatching);
            this.groupBox4.Controls.Add(this.chkShowWhiteSpace);
            this.groupBox4.Controls.Add(this.chkInsertSpacesForTabs);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(320, 144);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Editor";
            // 
            // spacesPerTabTextBox
            // 
            this.spacesPerTabTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.spacesPerTabTextBox.Location = new System.Drawing.Point(124, 116);
            this.spacesPerTabTextBox.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spacesPerTabTextBox.Name = "spacesPerTabTextBox";
            this.spacesPerTabTextBox.Size = new System.Drawing.Size(44, 20);
            this.spacesPerTabTextBox.TabIndex = 6;
            this.spacesPerTabTextBox.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(12, 120);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Spaces per tab:";
            // 
            // chkShowLineNumbers
            // 
            this.chkShowLineNumbers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowLineNumbers.Location = new System.Drawing.Point(12, 20);
            this.chkShowLineNumbers.Name = "chkShowLineNumbers";
            this.chkShowLineNumbers.Size = new System.Drawing.Size(214, 20);
            this.chkShowLineNumbers.TabIndex = 0;
            this.chkShowLineNumbers.Text = "Show line numbers";
            // 
            // chkEnableBraceMatching
            // 
            this.chkEnableBraceMatching.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkEnableBraceMatching.Location = new System.Drawing.Point(12, 44);
            this.chkEnableBraceMatching.Name = "chkEnableBraceMatching";
            this.chkEnableBraceMatching.Size = new System.Drawing.Size(268, 20);
            this.chkEnableBraceMatching.TabIndex = 2;
            this.chkEnableBraceMatching.Text = "Enable brace/paren matching";
            // 
            // chkShowWhiteSpace
            // 
            this.chkShowWhiteSpace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowWhiteSpace.Location = new System.Drawing.Point(12, 68);
            this.chkShowWhiteSpace.Name = "chkShowWhiteSpace";
            this.chkShowWhiteSpace.Size = new System.Drawing.Size(280, 20);
            this.chkShowWhiteSpace.TabIndex = 3;
            this.chkShowWhiteSpace.Text = "Show white space";
            // 
            // chkInsertSpacesForTabs
            // 
            this.chkInsertSpacesForTabs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkInsertSpacesForTabs.Location = new System.Drawing.Point(12, 92);
            this.chkInsertSpacesForTabs.Name = "chkInsertSpacesForTabs";
            this.chkInsertSpacesForTabs.Size = new System.Drawing.Size(280, 20);
            this.chkInsertSpacesForTabs.TabIndex = 4;
            this.chkInsertSpacesForTabs.Text = "Insert spaces for tabs";
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.chkAsteriskOnTab);
            this.groupBox5.Controls.Add(this.chkShowPathOnTab);
            this.groupBox5.Controls.Add(this.chkDisplayMultipleTabRows);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox5.Location = new System.Drawing.Point(0, 152);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(320, 100);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Tabs";
            // 
            // chkAsteriskOnTab
            // 
            this.chkAsteriskOnTab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAsteriskOnTab.Location = new System.Drawing.Point(12, 68);
            this.chkAsteriskOnTab.Name = "chkAsteriskOnTab";
            this.chkAsteriskOnTab.Size = new System.Drawing.Size(302, 20);
            this.chkAsteriskOnTab.TabIndex = 2;
            this.chkAsteriskOnTab.Text = "Display asterisk on tab when content changes";
            // 
            // chkShowPathOnTab
            // 
            this.chkShowPathOnTab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowPathOnTab.Location = new System.Drawing.Point(12, 20);
            this.chkShowPathOnTab.Name = "chkShowPathOnTab";
            this.chkShowPathOnTab.Size = new System.Drawing.Size(214, 20);
            this.chkShowPathOnTab.TabIndex = 0;
            this.chkShowPathOnTab.Text = "Show file path on tab";
            // 
            // chkDisplayMultipleTabRows
            // 
            this.chkDisplayMultipleTabRows.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDisplayMultipleTabRows.Location = new System.Drawing.Point(12, 44);
            this.chkDisplayMultipleTabRows.Name = "chkDisplayMultipleTabRows";
            this.chkDisplayMultipleTabRows.Size = new System.Drawing.Size(236, 20);
            this.chkDisplayMultipleTabRows.TabIndex = 1;
            this.chkDisplayMultipleTabRows.Text = "Display multiple rows";
            // 
            // EditorControl
            // 
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox5);
            this.Name = "EditorControl";
            this.Size = new System.Drawing.Size(326, 256);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spacesPerTabTextBox)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		#region ISettingsControl Members

		/// <summary>
		/// The service container argument is not used; every value is read straight from
		/// Settings.Default.
		/// </summary>
		public void Initialize(System.ComponentModel.Design.ServiceContainer serviceContainer)
		{
			_settings = Settings.Default;

			chkShowLineNumbers.Checked = _settings.ShowLineNumbers;
			chkShowPathOnTab.Checked = _settings.ShowPathOnTab;
			chkEnableBraceMatching.Checked = _settings.EnableBraceMatching;
			chkShowWhiteSpace.Checked = _settings.WhitespaceVisible;
			chkInsertSpacesForTabs.Checked = _settings.ConvertTabsToSpaces;
			chkDisplayMultipleTabRows.Checked = _settings.MultiRowTabs;
			chkAsteriskOnTab.Checked = _settings.AsteriskOnTab;
			// The stored SpacesPerTab must lie within the spin box's range, which is a minimum of
			// 2 and the NumericUpDown default maximum of 100, because assigning a Value outside
			// that range throws.
			spacesPerTabTextBox.Value = _settings.SpacesPerTab;
		}

		public void Save()
		{
			_settings.ShowLineNumbers = chkShowLineNumbers.Checked;
			_settings.ShowPathOnTab = chkShowPathOnTab.Checked;
			_settings.EnableBraceMatching = chkEnableBraceMatching.Checked;
			_settings.WhitespaceVisible = chkShowWhiteSpace.Checked;
			_settings.ConvertTabsToSpaces = chkInsertSpacesForTabs.Checked;
			_settings.MultiRowTabs = chkDisplayMultipleTabRows.Checked;
			_settings.AsteriskOnTab = chkAsteriskOnTab.Checked;

			// NumericUpDown holds a decimal, so it is cast to the int setting; with no decimal
			// places configured, a shown value such as 4 converts unchanged.
			_settings.SpacesPerTab = (int) spacesPerTabTextBox.Value;
		}

		#endregion
	}
}
