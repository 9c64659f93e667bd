/*
 * Fixed-size warning dialog that NUnitAuditProvider.CreateProjectFile shows modally when no
 * selected project references the NUnit framework. Its link opens the unit-test rules page, and OK
 * or Enter closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.HealthAuditor.NUnitVSAddIn
{
	public class NUnitRuleForm : BaseForm
	{
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Button okButton;
		private CYVETO.Framework.WindowsUI.IconBox iconBox1;
		private System.ComponentModel.IContainer components = null;

		public NUnitRuleForm()
		{
			InitializeComponent();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NUnitRuleForm));
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.okButton = new System.Windows.Forms.Button();
			this.iconBox1 = new CYVETO.Framework.WindowsUI.IconBox();
			this.SuspendLayout();
			// 
			// linkLabel1
			// 
			this.linkLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkLabel1.LinkArea = new System.Windows.Forms.LinkArea(84, 82);
			this.linkLabel1.Location = new System.Drawing.Point(56, 20);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(472, 32);
			this.linkLabel1.TabIndex = 10;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Unit Test Shortcut not added. You should have Unit Tests in your application as per " +
				"http://rules.example/docs/Standards/Rules/RulesToBetterWindowsForms.aspx#UnitTe" +
				"sts.";
			this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(224, 64);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// iconBox1
			// 
			this.iconBox1.Icon = ((System.Drawing.Icon)(resources.GetObject("iconBox1.Icon")));
			this.iconBox1.Location = new System.Drawing.Point(16, 16);
			this.iconBox1.Name = "iconBox1";
			this.iconBox1.Size = new System.Drawing.Size(32, 32);
			this.iconBox1.TabIndex = 39;
			this.iconBox1.TabStop = false;
			// 
			// NUnitRuleForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(530, 95);
			this.Controls.Add(this.iconBox1);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.linkLabel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NUnitRuleForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "NUnit - CYVETO Health Auditor";
			this.ResumeLayout(false);

		}
		#endregion

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opened as the Code Auditor opens its web pages: in the browser of the "Browser"
			// setting, else through the shell.
			global::CYVETO.CodeAuditor.WindowsUI.Common.Open("http://rules.example/docs/Standards/Rules/RulesToBetterWindowsForms.aspx#UnitTests");		
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
