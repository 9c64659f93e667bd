/*
 * A static about panel with a title, an icon, description text loaded from resources, and two link
 * labels. Clicking either link opens a fixed web address as the Code Auditor opens its web pages
 * (Common.Open: the browser of the "Browser" setting, else the system's default handler).
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVETO.HealthAuditor.WindowsUI
{
	public class AboutCYVETOHealthAuditor : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox PictureBox2;
		private System.Windows.Forms.Label Label34;
		private System.Windows.Forms.Label Label35;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label Label36;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label lblBugReport;
		private System.Windows.Forms.LinkLabel lnkBugReport;
		private System.Windows.Forms.Label label17;
        private System.Windows.Forms.LinkLabel CYVETOKnowledgeBase;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components;

		public AboutCYVETOHealthAuditor()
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
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYVETO.HealthAuditor.WindowsUI.AboutCYVETOHealthAuditor));
            this.PictureBox2 = new System.Windows.Forms.PictureBox();
            this.Label34 = new System.Windows.Forms.Label();
            this.Label35 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Label36 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblBugReport = new System.Windows.Forms.Label();
            this.lnkBugReport = new System.Windows.Forms.LinkLabel();
            this.label17 = new System.Windows.Forms.Label();
            this.CYVETOKnowledgeBase = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox2)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PictureBox2
            // 
            this.PictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox2.Image")));
            this.PictureBox2.Location = new System.Drawing.Point(24, 40);
            this.PictureBox2.Name = "PictureBox2";
            this.PictureBox2.Size = new System.Drawing.Size(32, 25);
            this.PictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox2.TabIndex = 56;
            this.PictureBox2.TabStop = false;
            // 
            // Label34
            // 
            this.Label34.AutoSize = true;
            this.Label34.Location = new System.Drawing.Point(16, 16);
            this.Label34.Name = "Label34";
            this.Label34.Size = new System.Drawing.Size(133, 13);
            this.Label34.TabIndex = 54;
            this.Label34.Text = "About CYVETO Health Auditor";
            // 
            // Label35
            // 
            this.Label35.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label35.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Label35.Location = new System.Drawing.Point(16, 24);
            this.Label35.Name = "Label35";
            this.Label35.Size = new System.Drawing.Size(484, 2);
            this.Label35.TabIndex = 55;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.Label36);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.lblBugReport);
            this.panel1.Controls.Add(this.lnkBugReport);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.CYVETOKnowledgeBase);
            this.panel1.Location = new System.Drawing.Point(72, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(432, 224);
            this.panel1.TabIndex = 57;
            // 
            // Label36
            // 
            this.Label36.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Label36.Location = new System.Drawing.Point(8, 17);
            this.Label36.Name = "Label36";
            this.Label36.Size = new System.Drawing.Size(408, 17);
            this.Label36.TabIndex = 0;
            this.Label36.Text = "Quickly and easily audit and analyze Visual Studio projects";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 43);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(408, 78);
            this.label16.TabIndex = 1;
            this.label16.Text = resources.GetString("label16.Text");
            // 
            // lblBugReport
            // 
            this.lblBugReport.Location = new System.Drawing.Point(8, 138);
            this.lblBugReport.Name = "lblBugReport";
            this.lblBugReport.Size = new System.Drawing.Size(312, 17);
            this.lblBugReport.TabIndex = 2;
            this.lblBugReport.Text = "Bug reports / Enhancements:";
            // 
            // lnkBugReport
            // 
            this.lnkBugReport.Location = new System.Drawing.Point(32, 155);
            this.lnkBugReport.Name = "lnkBugReport";
            this.lnkBugReport.Size = new System.Drawing.Size(296, 17);
            this.lnkBugReport.TabIndex = 3;
            this.lnkBugReport.TabStop = true;
            this.lnkBugReport.Text = "Report a Bug";
            this.lnkBugReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBugReport_LinkClicked);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(8, 181);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(312, 17);
            this.label17.TabIndex = 2;
            this.label17.Text = "CYVETO Knowledge Base:";
            // 
            // CYVETOKnowledgeBase
            // 
            this.CYVETOKnowledgeBase.Location = new System.Drawing.Point(32, 198);
            this.CYVETOKnowledgeBase.Name = "CYVETOKnowledgeBase";
            this.CYVETOKnowledgeBase.Size = new System.Drawing.Size(120, 17);
            this.CYVETOKnowledgeBase.TabIndex = 6;
            this.CYVETOKnowledgeBase.TabStop = true;
            this.CYVETOKnowledgeBase.Text = "CYVETO Knowledge Base";
            this.CYVETOKnowledgeBase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CYVETOKnowledgeBase_LinkClicked);
            // 
            // AboutCYVETOHealthAuditor
            // 
            this.Controls.Add(this.PictureBox2);
            this.Controls.Add(this.Label34);
            this.Controls.Add(this.Label35);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "AboutCYVETOHealthAuditor";
            this.Size = new System.Drawing.Size(512, 264);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// Opens the bug report and enhancement page as the Code Auditor opens its web pages; if it
		/// cannot be opened, the exception from Process.Start propagates out of this click handler.
		/// </summary>
		private void lnkBugReport_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			global::CYVETO.CodeAuditor.WindowsUI.Common.Open("http://www.vendor.example/Standards/Support/BugReportOrEnhancement.aspx");	
		}

		/// <summary>
		/// Opens the knowledge base search page in the same way, with the same exception behaviour.
		/// </summary>
		private void CYVETOKnowledgeBase_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			global::CYVETO.CodeAuditor.WindowsUI.Common.Open("http://www.vendor.example/KB/KBSearch.aspx");	
		}
}
}
