/*
 * Defines a fixed-size dialog base that places a 32-pixel icon at the top left and copies the main
 * window's icon into it on load, plus an about dialog built on that base. The about dialog fills
 * its version labels from the running application and runtime right after its designer setup. Each
 * link click is handed to the system shell, which opens the target with its default handler. The
 * donor label's handler acts only on its "thanks" link: it shows an info message and marks the
 * event handled, and leaves any other href unhandled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using qualenex.Windows.Forms;   // For HighColorIcon

namespace qualenex.SnippetCompiler
{
	// This serves as the base for shared properties for AboutForm
	// and MessageForm.  Contains the icon in the top left corner.
	public class BaseInfoForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set in OnLoad rather than in the designer code, so derived dialogs show the main
		/// window's icon at run time.
		/// </summary>
		private qualenex.Windows.Forms.HighColorIcon icon;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BaseInfoForm()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Skipped in design mode, where the form is hosted by the designer and
			// MainForm.Instance is not read.
			if (!this.DesignMode)
				this.icon.Icon = MainForm.Instance.Icon;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer container; a call with disposing false
			// goes straight to the base.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseInfoForm));
			this.icon = new qualenex.Windows.Forms.HighColorIcon();
			this.SuspendLayout();
			// 
			// icon
			// 
			this.icon.Location = new System.Drawing.Point(16, 16);
			this.icon.Name = "icon";
			this.icon.Size = new System.Drawing.Size(32, 32);
			this.icon.TabIndex = 0;
			// 
			// BaseInfoForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(282, 116);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.icon});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BaseInfoForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion
	}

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
		private System.Windows.Forms.LinkLabel lnkLutz;
		private qualenex.Windows.Forms.HtmlLinkLabel lblDonators;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public AboutForm()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which first sets the placeholder text that this
			// line replaces.
			this.lblVersion.Text = Application.ProductVersion.ToString();
			// Environment.Version is the common language runtime version, shown after a fixed
			// prefix.
			this.lblFrameworkVersion.Text = ".NET Framework v" + Environment.Version.ToString();
		}

		private void lblQualenex_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Process.Start hands the address to the shell's default handler. There is no try
			// block, so an exception from it leaves the click handler.
			System.Diagnostics.Process.Start("http://www.toolmaker.example");
		}

		private void lblName_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// A mailto address makes the shell open the default mail client.
			System.Diagnostics.Process.Start("mailto:author@toolmaker.example");
		}

		private void lnkIcon_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.iconartist.example");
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.LinkLabel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblUrl = new System.Windows.Forms.LinkLabel();
			this.cmdOK = new System.Windows.Forms.Button();
			this.lnkIcon = new System.Windows.Forms.LinkLabel();
			this.lblFrameworkVersion = new System.Windows.Forms.Label();
			this.mnuSharpDevelop = new System.Windows.Forms.LinkLabel();
			this.lblDonators = new qualenex.Windows.Forms.HtmlLinkLabel();
			this.lnkLutz = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(60, 52);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(100, 14);
			this.lblName.TabIndex = 13;
			this.lblName.TabStop = true;
			this.lblName.Text = "Pat Author";
			this.lblName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblName_LinkClicked);
			// 
			// lblTitle
			// 
			this.lblTitle.Location = new System.Drawing.Point(60, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(100, 15);
			this.lblTitle.TabIndex = 14;
			this.lblTitle.Text = "Snippet Compiler";
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(60, 34);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(100, 16);
			this.lblVersion.TabIndex = 14;
			this.lblVersion.Text = "Version";
			// 
			// lblUrl
			// 
			this.lblUrl.Location = new System.Drawing.Point(60, 70);
			this.lblUrl.Name = "lblUrl";
			this.lblUrl.Size = new System.Drawing.Size(100, 16);
			this.lblUrl.TabIndex = 12;
			this.lblUrl.TabStop = true;
			this.lblUrl.Text = "www.toolmaker.example";
			this.lblUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblQualenex_LinkClicked);
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(208, 232);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.TabIndex = 15;
			this.cmdOK.Text = "OK";
			// 
			// lnkIcon
			// 
			this.lnkIcon.LinkArea = new System.Windows.Forms.LinkArea(8, 13);
			this.lnkIcon.Location = new System.Drawing.Point(60, 124);
			this.lnkIcon.Name = "lnkIcon";
			this.lnkIcon.Size = new System.Drawing.Size(80, 16);
			this.lnkIcon.TabIndex = 12;
			this.lnkIcon.TabStop = true;
			this.lnkIcon.Text = "Icon by Robin";
			this.lnkIcon.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkIcon_LinkClicked);
			// 
			// lblFrameworkVersion
			// 
			this.lblFrameworkVersion.Location = new System.Drawing.Point(60, 142);
			this.lblFrameworkVersion.Name = "lblFrameworkVersion";
			this.lblFrameworkVersion.Size = new System.Drawing.Size(200, 16);
			this.lblFrameworkVersion.TabIndex = 16;
			this.lblFrameworkVersion.Text = "Framework Version";
			// 
			// mnuSharpDevelop
			// 
			this.mnuSharpDevelop.LinkArea = new System.Windows.Forms.LinkArea(19, 10);
			this.mnuSharpDevelop.Location = new System.Drawing.Point(60, 88);
			this.mnuSharpDevelop.Name = "mnuSharpDevelop";
			this.mnuSharpDevelop.Size = new System.Drawing.Size(168, 16);
			this.mnuSharpDevelop.TabIndex = 12;
			this.mnuSharpDevelop.TabStop = true;
			this.mnuSharpDevelop.Text = "Textbox donated by Syncfusion";
			this.mnuSharpDevelop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mnuSharpDevelop_LinkClicked);
			// 
			// lblDonators
			// 
			this.lblDonators.Location = new System.Drawing.Point(60, 160);
			this.lblDonators.Name = "lblDonators";
			this.lblDonators.Size = new System.Drawing.Size(228, 70);
			this.lblDonators.TabIndex = 17;
			this.lblDonators.Text = "Special <a href=\"thanks\">thanks</a> to the following:\r\n<A href=\"http://alanbrook.example/\">Alan Brook</A>, <A href=\"http://danafields.example/\">Dana Fields</A>, <a href=\"http://rileylane.example/\">Riley Lane</a>, <a href=\"http://jamiemarsh.example/\">Jamie Marsh</a>, <A href=\"http://maxhill.example/\">Max Hill</A>, Drew Rowe, <A href=\"http://owenshaw.example/\">Owen Shaw</A>, <A href=\"http://blairholt.example/\">Blair Holt</A> and <a href=\"http://valdorsey.example/\">Val Dorsey</a>.";
			this.lblDonators.HtmlLinkClicked += new qualenex.Windows.Forms.HtmlLinkClickedEventHandler(this.lblDonators_HtmlLinkClicked);
			// 
			// lnkLutz
			// 
			this.lnkLutz.LinkArea = new System.Windows.Forms.LinkArea(11, 11);
			this.lnkLutz.Location = new System.Drawing.Point(60, 106);
			this.lnkLutz.Name = "lnkLutz";
			this.lnkLutz.Size = new System.Drawing.Size(168, 16);
			this.lnkLutz.TabIndex = 12;
			this.lnkLutz.TabStop = true;
			this.lnkLutz.Text = "Toolbar by Kim Sampler";
			this.lnkLutz.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLutz_LinkClicked);
			// 
			// AboutForm
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdOK;
			this.ClientSize = new System.Drawing.Size(294, 268);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lblFrameworkVersion,
			this.cmdOK,
			this.lblName,
			this.lblTitle,
			this.lblVersion,
			this.lblUrl,
			this.lnkIcon,
			this.mnuSharpDevelop,
			this.lblDonators,
			this.lnkLutz});
			this.Name = "AboutForm";
			this.Text = "About";
			this.Controls.SetChildIndex(this.lnkLutz, 0);
			this.Controls.SetChildIndex(this.lblDonators, 0);
			this.Controls.SetChildIndex(this.mnuSharpDevelop, 0);
			this.Controls.SetChildIndex(this.lnkIcon, 0);
			this.Controls.SetChildIndex(this.lblUrl, 0);
			this.Controls.SetChildIndex(this.lblVersion, 0);
			this.Controls.SetChildIndex(this.lblTitle, 0);
			this.Controls.SetChildIndex(this.lblName, 0);
			this.Controls.SetChildIndex(this.cmdOK, 0);
			this.Controls.SetChildIndex(this.lblFrameworkVersion, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Same shell hand-off as the other link handlers.
		/// </summary>
		private void mnuSharpDevelop_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.syncfusion.com");
		}

		private void lblDonators_HtmlLinkClicked(object sender, qualenex.Windows.Forms.HtmlLinkClickedEventArgs e)
		{
			// Plain string equality, so only an href of exactly "thanks" matches; the absolute
			// addresses in the label never do.
			if (e.Href == "thanks")
			{
				Util.ShowInfoMessageBox("Friends", "Before Syncfusion donated their excellent text editor control, the app used the .NET textbox, then the SharpDevelop textbox.  The kind people below donated money to purchase the Syncfusion control prior to Syncfusion's donation.  That is pretty darn cool.");
				// Marks the event as dealt with here, so the label's caller can tell.
				e.Handled = true;
			}
		}

		private void lnkLutz_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.kimsampler.example/dotnet/");
		}
	}
}
