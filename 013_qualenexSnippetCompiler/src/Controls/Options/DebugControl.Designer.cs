using System;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Controls.Options
{
	public class DebugControl : System.Windows.Forms.UserControl, ISettingsControl
	{
		private System.ComponentModel.IContainer components = null;

		public DebugControl()
		{
			InitializeComponent();
		}
		
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DebugControl));
			this.label1 = new System.Windows.Forms.Label();
			this.useCustomFilenameCheckBox = new System.Windows.Forms.CheckBox();
			this.filenameTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ellipsisButton = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(320, 56);
			this.label1.TabIndex = 0;
			this.label1.Text = resources.GetString("label1.Text");
			// 
			// useCustomFilenameCheckBox
			// 
			this.useCustomFilenameCheckBox.AutoSize = true;
			this.useCustomFilenameCheckBox.Location = new System.Drawing.Point(0, 59);
			this.useCustomFilenameCheckBox.Name = "useCustomFilenameCheckBox";
			this.useCustomFilenameCheckBox.Size = new System.Drawing.Size(170, 17);
			this.useCustomFilenameCheckBox.TabIndex = 1;
			this.useCustomFilenameCheckBox.Text = "Use custom assembly filename";
			this.useCustomFilenameCheckBox.CheckedChanged += new System.EventHandler(this.useCustomFilenameCheckBox_CheckedChanged);
			// 
			// filenameTextBox
			// 
			this.filenameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.filenameTextBox.Enabled = false;
			this.filenameTextBox.Location = new System.Drawing.Point(20, 94);
			this.filenameTextBox.Name = "filenameTextBox";
			this.filenameTextBox.Size = new System.Drawing.Size(269, 20);
			this.filenameTextBox.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(20, 79);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Filename:";
			// 
			// ellipsisButton
			// 
			this.ellipsisButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ellipsisButton.Enabled = false;
			this.ellipsisButton.Location = new System.Drawing.Point(289, 93);
			this.ellipsisButton.Name = "ellipsisButton";
			this.ellipsisButton.Size = new System.Drawing.Size(28, 22);
			this.ellipsisButton.TabIndex = 4;
			this.ellipsisButton.Text = "...";
			this.ellipsisButton.Click += new System.EventHandler(this.ellipsisButton_Click);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "exe";
			this.saveFileDialog.Title = "Create assembly name";
			// 
			// DebugControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.ellipsisButton);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.filenameTextBox);
			this.Controls.Add(this.useCustomFilenameCheckBox);
			this.Controls.Add(this.label1);
			this.Name = "DebugControl";
			this.Size = new System.Drawing.Size(320, 249);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox useCustomFilenameCheckBox;
		private System.Windows.Forms.TextBox filenameTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button ellipsisButton;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region ISettingsControl Members

		void ISettingsControl.Initialize(System.ComponentModel.Design.ServiceContainer serviceContainer)
		{
			useCustomFilenameCheckBox.Checked = Services.ServiceManager.Settings.UseCustomAssemblyName;
			filenameTextBox.Text = Services.ServiceManager.Settings.CustomAssemblyName;
		}

		void ISettingsControl.Save()
		{
			Services.ServiceManager.Settings.UseCustomAssemblyName = useCustomFilenameCheckBox.Checked;
			Services.ServiceManager.Settings.CustomAssemblyName = filenameTextBox.Text;
		}

		#endregion

		private void ellipsisButton_Click(object sender, EventArgs e)
		{
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				filenameTextBox.Text = saveFileDialog.FileName;
			}
		}

		private void useCustomFilenameCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			filenameTextBox.Enabled = ellipsisButton.Enabled = useCustomFilenameCheckBox.Checked;
		}
	}
}
