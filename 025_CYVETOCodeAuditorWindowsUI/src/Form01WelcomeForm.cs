/*
 * Shows the wizard's first page as one shared instance, titled with the application name and
 * version. The constructor runs the designer layout and then MyInitializeComponent, which turns
 * off Back and hides the show-welcome checkbox. On load, the usage checkbox takes its value from
 * the shared configuration, and each toggle writes straight back to it. Next hands control to the
 * shared job-selection page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using CYVETO.CodeAuditor.Data;
using CYVETO.CodeAuditor.Business;
using CYVETO.Framework.WindowsUI;
using CYVETO.CodeAuditor.Common;

namespace CYVETO.CodeAuditor.WindowsUI
{
	public class Form01WelcomeForm : CYVETO.CodeAuditor.WindowsUI.BaseForm
	{
		#region Private Members and Embedded Forms

		internal CheckBox chkShowWelcomeForm;
		internal Label lblWizardName;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.LinkLabel txtInfo;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox welcomePictureBox;
		private System.Windows.Forms.Label lblHealthy;
		private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox chkIsLoggingUsage;

		#endregion

        private CYVETO.Framework.WindowsUI.VersionStatus versionStatus1;
		private static Form01WelcomeForm this_form;

		#region Public Interface

		public static Form01WelcomeForm GetForm01WelcomeForm
		{
			get
			{
				// The form is built on first access and reused afterwards, so later reads return
				// the same form along with any state it kept.
				if (this_form == null)	this_form = new Form01WelcomeForm();
				return this_form;
			}
		}
		
		#endregion
   
		#region Constructors and Base Overrides
		private Form01WelcomeForm()
		{			
			// 
			// Required for Windows Form Designer support
			//
			InitializeComponent();	
			// This must follow InitializeComponent, because it sets text and visibility on
			// controls that are created there.
			MyInitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form01WelcomeForm));
            this.chkShowWelcomeForm = new System.Windows.Forms.CheckBox();
            this.lblWizardName = new System.Windows.Forms.Label();
            this.txtInfo = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.welcomePictureBox = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblHealthy = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.chkIsLoggingUsage = new System.Windows.Forms.CheckBox();
            this.versionStatus1 = new CYVETO.Framework.WindowsUI.VersionStatus();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.welcomePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(239)));
            this.panel1.Location = new System.Drawing.Point(278, 354);
            // 
            // BaseCodeAuditorHeaderBar
            // 
            this.BaseCodeAuditorHeaderBar.Title = "Welcome to\nCYVETO Code Auditor";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 341);
            // 
            // chkShowWelcomeForm
            // 
            this.chkShowWelcomeForm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkShowWelcomeForm.Location = new System.Drawing.Point(0, 0);
            this.chkShowWelcomeForm.Name = "chkShowWelcomeForm";
            this.chkShowWelcomeForm.Size = new System.Drawing.Size(104, 26);
            this.chkShowWelcomeForm.TabIndex = 31;
            // 
            // lblWizardName
            // 
            this.lblWizardName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblWizardName.Location = new System.Drawing.Point(104, 0);
            this.lblWizardName.Name = "lblWizardName";
            this.lblWizardName.Size = new System.Drawing.Size(100, 25);
            this.lblWizardName.TabIndex = 30;
            // 
            // txtInfo
            // 
            this.txtInfo.BackColor = System.Drawing.SystemColors.Window;
            this.txtInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.txtInfo.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(99)), ((System.Byte)(99)), ((System.Byte)(99)));
            this.txtInfo.LinkArea = new System.Windows.Forms.LinkArea(449, 4);
            this.txtInfo.Location = new System.Drawing.Point(272, 168);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Size = new System.Drawing.Size(254, 152);
            this.txtInfo.TabIndex = 32;
            this.txtInfo.TabStop = true;
            this.txtInfo.Text = resources.GetString("txtInfo.Text");
            this.txtInfo.UseCompatibleTextRendering = true;
            this.txtInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.txtInfo_LinkClicked);
            // 
            // linkLabel2
            // 
            this.linkLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.linkLabel2.Location = new System.Drawing.Point(176, 72);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(280, 240);
            this.linkLabel2.TabIndex = 0;
            // 
            // welcomePictureBox
            // 
            this.welcomePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("welcomePictureBox.Image")));
            this.welcomePictureBox.Location = new System.Drawing.Point(0, 100);
            this.welcomePictureBox.Name = "welcomePictureBox";
            this.welcomePictureBox.Size = new System.Drawing.Size(264, 215);
            this.welcomePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.welcomePictureBox.TabIndex = 34;
            this.welcomePictureBox.TabStop = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(99)), ((System.Byte)(99)), ((System.Byte)(99)));
            this.label2.Location = new System.Drawing.Point(272, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(142, 32);
            this.label2.TabIndex = 35;
            this.label2.Text = "Keep your code\nwith CYVETO Code Auditor";
            // 
            // lblHealthy
            // 
            this.lblHealthy.BackColor = System.Drawing.Color.White;
            this.lblHealthy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHealthy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblHealthy.ForeColor = System.Drawing.Color.Red;
            this.lblHealthy.Location = new System.Drawing.Point(360, 128);
            this.lblHealthy.Name = "lblHealthy";
            this.lblHealthy.Size = new System.Drawing.Size(64, 14);
            this.lblHealthy.TabIndex = 36;
            this.lblHealthy.Text = "*healthy*";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 96);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(544, 264);
            this.pictureBox1.TabIndex = 37;
            this.pictureBox1.TabStop = false;
            // 
            // chkIsLoggingUsage
            // 
            this.chkIsLoggingUsage.BackColor = System.Drawing.Color.Transparent;
            this.chkIsLoggingUsage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsLoggingUsage.Location = new System.Drawing.Point(272, 320);
            this.chkIsLoggingUsage.Name = "chkIsLoggingUsage";
            this.chkIsLoggingUsage.Size = new System.Drawing.Size(264, 24);
            this.chkIsLoggingUsage.TabIndex = 40;
            this.chkIsLoggingUsage.Text = "&Send information to CYVETO for product improvement";
            this.chkIsLoggingUsage.UseVisualStyleBackColor = false;
            this.chkIsLoggingUsage.Visible = false;
            this.chkIsLoggingUsage.CheckedChanged += new System.EventHandler(this.chkIsLoggingUsage_CheckedChanged);
            // 
            // versionStatus1
            // 
            this.versionStatus1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            this.versionStatus1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.versionStatus1.Location = new System.Drawing.Point(12, 354);
            this.versionStatus1.Name = "versionStatus1";
            this.versionStatus1.ProductDownloadID = "CA";
            this.versionStatus1.ProductType = CYVETO.Framework.WindowsUI.VersionStatus.prodType.CYVETOEngineer;
            this.versionStatus1.ProductWebServiceURL = "http://webservices.vendor.example/download.asmx";
            this.versionStatus1.Size = new System.Drawing.Size(192, 24);
            this.versionStatus1.TabIndex = 42;
            // 
            // Form01WelcomeForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(544, 389);
            this.Controls.Add(this.versionStatus1);
            this.Controls.Add(this.chkIsLoggingUsage);
            this.Controls.Add(this.lblHealthy);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.welcomePictureBox);
            this.Controls.Add(this.lblWizardName);
            this.Controls.Add(this.chkShowWelcomeForm);
            this.Controls.Add(this.pictureBox1);
            this.IsRedLine = true;
            this.Name = "Form01WelcomeForm";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form01WelcomeForm_Paint);
            this.Load += new System.EventHandler(this.Form01WelcomeForm_Load);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.chkShowWelcomeForm, 0);
            this.Controls.SetChildIndex(this.lblWizardName, 0);
            this.Controls.SetChildIndex(this.BaseCodeAuditorHeaderBar, 0);
            this.Controls.SetChildIndex(this.welcomePictureBox, 0);
            this.Controls.SetChildIndex(this.txtInfo, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.lblHealthy, 0);
            this.Controls.SetChildIndex(this.chkIsLoggingUsage, 0);
            this.Controls.SetChildIndex(this.versionStatus1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.welcomePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Properties and Methods
		private void MyInitializeComponent()
		{
			lblWizardName.Text = "Welcome to " + Application.ProductName;
			IsBackEnabled = false;
			this.Text = Application.ProductName + " " + CodeAuditorApplication.GetVersionString() ;
			this.chkShowWelcomeForm.Visible = false;
			this.lblWizardName.Visible = true;
		}
		protected override void OnNext()
		{
			Form02SelectJobForm dlg = Form02SelectJobForm.GetForm02SelectJobForm;
			
			DisplayForm(dlg);

		}
		#endregion

		private void Form01WelcomeForm_Load(object sender, System.EventArgs e)
		{
			this.IsViewReportEnabled = false;
			// Puts the picture's bottom edge on label1's top; with label1 at 341, a picture of
			// height 215 gets Top 126.
			this.welcomePictureBox.Top = this.label1.Top - this.welcomePictureBox.Height;
            // Setting Checked raises CheckedChanged when the value differs, which writes the same
            // value back to the configuration.
            this.chkIsLoggingUsage.Checked = CodeAuditorConfiguration.Instance.IsLogUsage;
		}

		private void Form01WelcomeForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// IsRedLine is set true in the designer, so each repaint gives the version bar
			// panel1's background colour.
			if (this.IsRedLine)
			{
				this.versionStatus1.BackColor = this.panel1.BackColor;
			}
		}

 
		private void txtInfo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Common.Open("http://www.vendor.example/CodeAuditor/");
		}


        private void chkIsLoggingUsage_CheckedChanged(object sender, EventArgs e)
        {
            CodeAuditorConfiguration.Instance.IsLogUsage = chkIsLoggingUsage.Checked;
        }
	}
}
