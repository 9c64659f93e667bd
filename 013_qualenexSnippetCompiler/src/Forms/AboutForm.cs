/*
 * The About dialog fills in the running product version, the runtime version and the process
 * bitness when it is built. Each link label opens its target through the shell. The donors label
 * raises HtmlLinkClicked with the clicked href, and only the "thanks" href gets an answer. cmdOK
 * is both the AcceptButton and the CancelButton and has DialogResult.Cancel, so OK, Enter and
 * Escape all close the dialog the same way.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Forms
{
	public class AboutForm : BaseInfoForm
	{
        private System.Windows.Forms.LinkLabel lblName;
        private System.Windows.Forms.LinkLabel lblUrl;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.LinkLabel lnkIcon;
        private System.Windows.Forms.Label lblFrameworkVersion;
		private System.Windows.Forms.LinkLabel mnuSharpDevelop;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public AboutForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// ProductVersion comes from the executing application's assembly attributes, so the
			// label follows the build and needs no manual editing.
			lblVersion.Text = Application.ProductVersion.ToString();
			// Environment.Version is the CLR version, not the targeted framework version, so on
			// .NET Framework 4.5 this shows a 4.0.x number.
			lblFrameworkVersion.Text = ".NET Framework v" + Environment.Version.ToString();
            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so this gives "32 bit
            // mode" or "64 bit mode" for the running process, whatever the OS.
            this.bitnessLabel.Text = (IntPtr.Size * 8) + " bit mode";
		}



		private void lblQualenex_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Process.Start with a URL or mailto string hands it to the shell's registered default
			// handler instead of starting an executable.
			System.Diagnostics.Process.Start("http://www.qualenex.example");
		}

		private void lblName_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("mailto:author@qualenex.example");	
        }

		private void lnkIcon_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.icons.example");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds designer-created non-control components, and the controls
			// themselves are disposed by the base Form.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private System.Windows.Forms.Label bitnessLabel;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.lblName = new System.Windows.Forms.LinkLabel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblUrl = new System.Windows.Forms.LinkLabel();
            this.cmdOK = new System.Windows.Forms.Button();
            this.lnkIcon = new System.Windows.Forms.LinkLabel();
            this.lblFrameworkVersion = new System.Windows.Forms.Label();
            this.mnuSharpDevelop = new System.Windows.Forms.LinkLabel();
            this.lblDonators = new qualenex.SnippetCompiler.Controls.HtmlLinkLabel();
            this.bitnessLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(60, 48);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(47, 13);
            this.lblName.TabIndex = 13;
            this.lblName.TabStop = true;
            this.lblName.Text = "Alex Morgan";
            this.lblName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblName_LinkClicked);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(60, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(87, 13);
            this.lblTitle.TabIndex = 14;
            this.lblTitle.Text = "Snippet Compiler";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(60, 32);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(42, 13);
            this.lblVersion.TabIndex = 14;
            this.lblVersion.Text = "Version";
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.Location = new System.Drawing.Point(60, 64);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(83, 13);
            this.lblUrl.TabIndex = 12;
            this.lblUrl.TabStop = true;
            this.lblUrl.Text = "www.qualenex.example";
            this.lblUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblQualenex_LinkClicked);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdOK.Location = new System.Drawing.Point(208, 232);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 15;
            this.cmdOK.Text = "OK";
            // 
            // lnkIcon
            // 
            this.lnkIcon.AutoSize = true;
            this.lnkIcon.LinkArea = new System.Windows.Forms.LinkArea(8, 13);
            this.lnkIcon.Location = new System.Drawing.Point(60, 101);
            this.lnkIcon.Name = "lnkIcon";
            this.lnkIcon.Size = new System.Drawing.Size(75, 18);
            this.lnkIcon.TabIndex = 12;
            this.lnkIcon.TabStop = true;
            this.lnkIcon.Text = "Icon by Nimbo";
            this.lnkIcon.UseCompatibleTextRendering = true;
            this.lnkIcon.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkIcon_LinkClicked);
            // 
            // lblFrameworkVersion
            // 
            this.lblFrameworkVersion.AutoSize = true;
            this.lblFrameworkVersion.Location = new System.Drawing.Point(60, 138);
            this.lblFrameworkVersion.Name = "lblFrameworkVersion";
            this.lblFrameworkVersion.Size = new System.Drawing.Size(98, 13);
            this.lblFrameworkVersion.TabIndex = 16;
            this.lblFrameworkVersion.Text = "Framework Version";
            // 
            // mnuSharpDevelop
            // 
            this.mnuSharpDevelop.AutoSize = true;
            this.mnuSharpDevelop.LinkArea = new System.Windows.Forms.LinkArea(19, 16);
            this.mnuSharpDevelop.Location = new System.Drawing.Point(60, 83);
            this.mnuSharpDevelop.Name = "mnuSharpDevelop";
            this.mnuSharpDevelop.Size = new System.Drawing.Size(190, 18);
            this.mnuSharpDevelop.TabIndex = 12;
            this.mnuSharpDevelop.TabStop = true;
            this.mnuSharpDevelop.Text = "Textbox donated by Actipro Software";
            this.mnuSharpDevelop.UseCompatibleTextRendering = true;
            this.mnuSharpDevelop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mnuSharpDevelop_LinkClicked);
            // 
            // lblDonators
            // 
            this.lblDonators.Location = new System.Drawing.Point(60, 160);
            this.lblDonators.Name = "lblDonators";
            this.lblDonators.Size = new System.Drawing.Size(228, 70);
            this.lblDonators.TabIndex = 17;
            this.lblDonators.Text = resources.GetString("lblDonators.Text");
            this.lblDonators.HtmlLinkClicked += new qualenex.SnippetCompiler.Controls.HtmlLinkClickedEventHandler(this.lblDonators_HtmlLinkClicked);
            // 
            // bitnessLabel
            // 
            this.bitnessLabel.AutoSize = true;
            this.bitnessLabel.Location = new System.Drawing.Point(60, 120);
            this.bitnessLabel.Name = "bitnessLabel";
            this.bitnessLabel.Size = new System.Drawing.Size(49, 13);
            this.bitnessLabel.TabIndex = 18;
            this.bitnessLabel.Text = "(bitness)";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(294, 268);
            this.Controls.Add(this.bitnessLabel);
            this.Controls.Add(this.lblFrameworkVersion);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblUrl);
            this.Controls.Add(this.lnkIcon);
            this.Controls.Add(this.mnuSharpDevelop);
            this.Controls.Add(this.lblDonators);
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.Text = "About";
            this.Controls.SetChildIndex(this.lblDonators, 0);
            this.Controls.SetChildIndex(this.mnuSharpDevelop, 0);
            this.Controls.SetChildIndex(this.lnkIcon, 0);
            this.Controls.SetChildIndex(this.lblUrl, 0);
            this.Controls.SetChildIndex(this.lblVersion, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.cmdOK, 0);
            this.Controls.SetChildIndex(this.lblFrameworkVersion, 0);
            this.Controls.SetChildIndex(this.bitnessLabel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private void mnuSharpDevelop_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://qualenex.example/go.aspx?l");
		}



		private void lblDonators_HtmlLinkClicked(object sender, qualenex.SnippetCompiler.Controls.HtmlLinkClickedEventArgs e)
		{
			// Only the "thanks" href is acted on, and any other href returns with Handled still
			// false.
			if(e.Href == "thanks")
			{
                Util.ShowInfoMessageBox("Friends", "The kind people below donated money to purchase the syntax editor control prior its donation by Syncfusion, then Actipro Software.  That is pretty darn cool.");
				e.Handled = true;
			}

		}

        private qualenex.SnippetCompiler.Controls.HtmlLinkLabel lblDonators;

		private void lnkLutz_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://qualenex.example/go.aspx?m");
		}
	}
}
