/*
 * Options page for IntelliSense that copies three settings into check boxes when initialized and
 * writes them back on Save. Initialize must run before Save, because Save works on the settings
 * object captured there. The method-information group is enabled only while method signatures are
 * checked, since the CheckedChanged handler copies that box's state onto the group.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;

using qualenex.SnippetCompiler.IntelliSense;
using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Controls.Options
{
	internal class IntellisenseControl : System.Windows.Forms.UserControl, ISettingsControl
	{
		/// <summary>
		/// Settings instance captured by Initialize; it stays null until then.
		/// </summary>
		private Settings _settings;
		private System.Windows.Forms.GroupBox themedGroupBox9;
		private System.Windows.Forms.Label themedLabel4;
		private System.Windows.Forms.CheckBox chkMethodSignature;
		private System.Windows.Forms.GroupBox themedGroupBox8;
		private System.Windows.Forms.Label themedLabel3;
		private System.Windows.Forms.CheckBox chkMemberCompletion;
		private System.Windows.Forms.GroupBox grpMethodInformation;
		private System.Windows.Forms.Label themedLabel5;
		private System.Windows.Forms.CheckBox chkMethodInformation;

		private System.ComponentModel.Container components = null;

		public IntellisenseControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.themedGroupBox9 = new System.Windows.Forms.GroupBox();
			this.themedLabel4 = new System.Windows.Forms.Label();
			this.chkMethodSignature = new System.Windows.Forms.CheckBox();
			this.themedGroupBox8 = new System.Windows.Forms.GroupBox();
			this.themedLabel3 = new System.Windows.Forms.Label();
			this.chkMemberCompletion = new System.Windows.Forms.CheckBox();
			this.grpMethodInformation = new System.Windows.Forms.GroupBox();
			this.themedLabel5 = new System.Windows.Forms.Label();
			this.chkMethodInformation = new System.Windows.Forms.CheckBox();
			this.themedGroupBox9.SuspendLayout();
			this.themedGroupBox8.SuspendLayout();
			this.grpMethodInformation.SuspendLayout();
			this.SuspendLayout();
			// 
			// themedGroupBox9
			// 
			this.themedGroupBox9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.themedGroupBox9.Controls.Add(this.themedLabel4);
			this.themedGroupBox9.Controls.Add(this.chkMethodSignature);
			this.themedGroupBox9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.themedGroupBox9.Location = new System.Drawing.Point(0, 84);
			this.themedGroupBox9.Name = "themedGroupBox9";
			this.themedGroupBox9.Size = new System.Drawing.Size(320, 72);
			this.themedGroupBox9.TabIndex = 4;
			this.themedGroupBox9.TabStop = false;
			this.themedGroupBox9.Text = "Method signature";
			// 
			// themedLabel4
			// 
			this.themedLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.themedLabel4.Location = new System.Drawing.Point(26, 36);
			this.themedLabel4.Name = "themedLabel4";
			this.themedLabel4.Size = new System.Drawing.Size(290, 28);
			this.themedLabel4.TabIndex = 1;
			this.themedLabel4.Text = "When enabled, method signatures for known types will be displayed as tooltips."; 
			// 
			// chkMethodSignature
			// 
			this.chkMethodSignature.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.chkMethodSignature.Location = new System.Drawing.Point(12, 16);
			this.chkMethodSignature.Name = "chkMethodSignature";
			this.chkMethodSignature.Size = new System.Drawing.Size(300, 20);
			this.chkMethodSignature.TabIndex = 0;
			this.chkMethodSignature.Text = "Enable method signature tooltips";
			this.chkMethodSignature.CheckedChanged += new System.EventHandler(this.chkMethodSignature_CheckedChanged);
			// 
			// themedGroupBox8
			// 
			this.themedGroupBox8.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.themedGroupBox8.Controls.Add(this.themedLabel3);
			this.themedGroupBox8.Controls.Add(this.chkMemberCompletion);
			this.themedGroupBox8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.themedGroupBox8.Location = new System.Drawing.Point(0, 0);
			this.themedGroupBox8.Name = "themedGroupBox8";
			this.themedGroupBox8.Size = new System.Drawing.Size(320, 76);
			this.themedGroupBox8.TabIndex = 3;
			this.themedGroupBox8.TabStop = false;
			this.themedGroupBox8.Text = "Member completion";
			// 
			// themedLabel3
			// 
			this.themedLabel3.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.themedLabel3.Location = new System.Drawing.Point(26, 36);
			this.themedLabel3.Name = "themedLabel3";
			this.themedLabel3.Size = new System.Drawing.Size(290, 28);
			this.themedLabel3.TabIndex = 1;
			this.themedLabel3.Text = "Member completion shows the public static methods, fields and properties for types in loaded assemblies.";
			// 
			// chkMemberCompletion
			// 
			this.chkMemberCompletion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.chkMemberCompletion.Location = new System.Drawing.Point(12, 16);
			this.chkMemberCompletion.Name = "chkMemberCompletion";
			this.chkMemberCompletion.Size = new System.Drawing.Size(300, 24);
			this.chkMemberCompletion.TabIndex = 0;
			this.chkMemberCompletion.Text = "Enable member completion";
			// 
			// grpMethodInformation
			// 
			this.grpMethodInformation.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.grpMethodInformation.Controls.Add(this.themedLabel5);
			this.grpMethodInformation.Controls.Add(this.chkMethodInformation);
			this.grpMethodInformation.Enabled = false;
			this.grpMethodInformation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpMethodInformation.Location = new System.Drawing.Point(0, 164);
			this.grpMethodInformation.Name = "grpMethodInformation";
			this.grpMethodInformation.Size = new System.Drawing.Size(320, 84);
			this.grpMethodInformation.TabIndex = 5;
			this.grpMethodInformation.TabStop = false;
			this.grpMethodInformation.Text = "Method information";
			// 
			// themedLabel5
			// 
			this.themedLabel5.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.themedLabel5.Location = new System.Drawing.Point(26, 36);
			this.themedLabel5.Name = "themedLabel5";
			this.themedLabel5.Size = new System.Drawing.Size(288, 40);
			this.themedLabel5.TabIndex = 1;
			this.themedLabel5.Text = "This displays the method and parameter descriptions.  Enabling will cause a lot of memory to be used and longer load time.";
			// 
			// chkMethodInformation
			// 
			this.chkMethodInformation.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.chkMethodInformation.Location = new System.Drawing.Point(12, 16);
			this.chkMethodInformation.Name = "chkMethodInformation";
			this.chkMethodInformation.Size = new System.Drawing.Size(300, 20);
			this.chkMethodInformation.TabIndex = 0;
			this.chkMethodInformation.Text = "Show method information on tooltips";
			// 
			// IntellisenseControl
			// 
			this.Controls.Add(this.themedGroupBox9);
			this.Controls.Add(this.themedGroupBox8);
			this.Controls.Add(this.grpMethodInformation);
			this.Name = "IntellisenseControl";
			this.Size = new System.Drawing.Size(326, 256);
			this.themedGroupBox9.ResumeLayout(false);
			this.themedGroupBox8.ResumeLayout(false);
			this.grpMethodInformation.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region ISettingsControl Members

		public void Initialize(ServiceContainer serviceContainer)
		{
			// Setting chkMethodSignature.Checked fires CheckedChanged when the value changes, so a
			// stored true enables the method-information group, which starts disabled.
			_settings = ServiceManager.Settings;

			this.chkMethodSignature.Checked = _settings.EnableMethodSignature;
			this.chkMemberCompletion.Checked = _settings.EnableMemberCompletion;
			this.chkMethodInformation.Checked = _settings.ShowMethodInformation;
		}

		public void Save()
		{
			// Tests the stored value before it is overwritten below. Turning method information
			// off while IntelliSense data is loaded shows a notice that the memory stays in use
			// until restart, and moving the assignments above this check would hide that notice.
			if (_settings.ShowMethodInformation &&
				!this.chkMethodInformation.Checked &&
				IntelliSenseUtil.IsLoaded)
			{
				Util.ShowInfoMessageBox("IntelliSense", "IntelliSense method information " +
					"will stay in memory until you restart SnippetCompiler");
			}

			_settings.EnableMethodSignature = this.chkMethodSignature.Checked;
			_settings.EnableMemberCompletion = this.chkMemberCompletion.Checked;
			_settings.ShowMethodInformation = this.chkMethodInformation.Checked;
		}

		#endregion

		private void chkMethodSignature_CheckedChanged(object sender, System.EventArgs e)
		{
			this.grpMethodInformation.Enabled = this.chkMethodSignature.Checked;
		}
	}
}
