/*
 * Options page where the user types or browses to the NUnit folder. An error icon flags a
 * non-empty path that is not an existing directory, and the path is rechecked after each browse
 * and whenever the host calls ValidateOptions. The Options property passes the text to the host
 * under the key NUnitPath, which NUnitAuditProvider.ValidateOptions reads back.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Windows.Forms;
using Microsoft.Win32;

using CYVETO.Framework.WindowsUI;
using CYVETO.HealthAuditor.Common;

namespace CYVETO.HealthAuditor.NUnitVSAddIn
{
	public class OptionsUI : AuditProviderOptionsPageBase, IOptionsPageBase
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblNunitTitle;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox PictureBox12;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label lblDirectoryInfo;
		private System.Windows.Forms.TextBox txtNUnitPath;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.FolderBrowserDialog PathBrowser;
		private System.ComponentModel.IContainer components;

		public OptionsUI()
		{
			// This call is required by the designer.
			InitializeComponent();
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsUI));
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.lblDirectoryInfo = new System.Windows.Forms.Label();
			this.txtNUnitPath = new System.Windows.Forms.TextBox();
			this.PictureBox12 = new System.Windows.Forms.PictureBox();
			this.lblNunitTitle = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.PathBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnBrowse);
			this.panel1.Controls.Add(this.lblDirectoryInfo);
			this.panel1.Controls.Add(this.txtNUnitPath);
			this.panel1.Controls.Add(this.PictureBox12);
			this.panel1.Controls.Add(this.lblNunitTitle);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Location = new System.Drawing.Point(8, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(480, 104);
			this.panel1.TabIndex = 0;
			// 
			// btnBrowse
			// 
			this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBrowse.Location = new System.Drawing.Point(392, 55);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(75, 23);
			this.btnBrowse.TabIndex = 103;
			this.btnBrowse.Text = "&Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// lblDirectoryInfo
			// 
			this.lblDirectoryInfo.Location = new System.Drawing.Point(56, 32);
			this.lblDirectoryInfo.Name = "lblDirectoryInfo";
			this.lblDirectoryInfo.Size = new System.Drawing.Size(352, 24);
			this.lblDirectoryInfo.TabIndex = 102;
			this.lblDirectoryInfo.Text = "Specify the path of the NUnit executable:";
			// 
			// txtNUnitPath
			// 
			this.txtNUnitPath.Location = new System.Drawing.Point(56, 56);
			this.txtNUnitPath.Name = "txtNUnitPath";
			this.txtNUnitPath.Size = new System.Drawing.Size(328, 20);
			this.txtNUnitPath.TabIndex = 101;
			// 
			// PictureBox12
			// 
			this.PictureBox12.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox12.Image")));
			this.PictureBox12.Location = new System.Drawing.Point(16, 40);
			this.PictureBox12.Name = "PictureBox12";
			this.PictureBox12.Size = new System.Drawing.Size(32, 32);
			this.PictureBox12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.PictureBox12.TabIndex = 100;
			this.PictureBox12.TabStop = false;
			// 
			// lblNunitTitle
			// 
			this.lblNunitTitle.Location = new System.Drawing.Point(0, 8);
			this.lblNunitTitle.Name = "lblNunitTitle";
			this.lblNunitTitle.Size = new System.Drawing.Size(40, 16);
			this.lblNunitTitle.TabIndex = 0;
			this.lblNunitTitle.Text = "NUnit";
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
			this.label2.TabIndex = 99;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// OptionsUI
			// 
			this.Controls.Add(this.panel1);
			this.Name = "OptionsUI";
			this.Size = new System.Drawing.Size(504, 136);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region IOptionsPageBase Members

		//instance method
		public void ValidateOptions()
		{
			// This only updates the error icon and neither throws nor returns a result.
			checkDirectoryExists(this.txtNUnitPath);
		}
		#endregion

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			// Seeding the dialog with the current text opens it at the folder already chosen, and
			// Cancel leaves the text box untouched.
			PathBrowser.SelectedPath = txtNUnitPath.Text;
			if(PathBrowser.ShowDialog() == DialogResult.OK)
			{				
				this.txtNUnitPath.Text = PathBrowser.SelectedPath;
				checkDirectoryExists(txtNUnitPath);
			}
		}

		public StringDictionary Options
		{
			get
			{
				// A new dictionary is built on every read, so changes to the returned copy never
				// reach the text box.
				StringDictionary optionsValues = new StringDictionary();
				optionsValues["NUnitPath"] = txtNUnitPath.Text;
				return optionsValues;
			}
			set
			{
				txtNUnitPath.Text = value["NUnitPath"];
			}
		}
		private void checkDirectoryExists(System.Windows.Forms.TextBox textBox)
		{
			// An empty box counts as valid, so both an empty box and an existing folder take the
			// else branch, which clears the icon.
			if(textBox.Text != "" && !Directory.Exists(textBox.Text))
			{
				errorProvider1.SetIconAlignment(textBox, ErrorIconAlignment.MiddleLeft);
				errorProvider1.SetError(textBox, "Directory not found.");
			}
			else
			{
				errorProvider1.SetError(textBox, "");
			}
		}
	}
}
