/*
 * Options page "General": how a snippet's output is shown, when a changed snippet asks to be
 * saved, the notification-area behaviour of the main window and whether its place is kept.
 * Initialize copies the values in from the shared settings and Save writes them back.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;

using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Controls.Options
{
	/// <summary>
	/// Each check box maps to one settings property. Initialize reads the properties into the boxes
	/// and Save writes the boxes back, and nothing reaches the settings in between. If Save is
	/// never called, the changes are dropped. Save uses _settings, which only Initialize assigns,
	/// so Initialize must run first. The only logic beyond copying links the start-minimized box to
	/// the minimize box.
	/// </summary>
	internal class GeneralControl : System.Windows.Forms.UserControl, ISettingsControl
	{
		/// <summary>
		/// Null until Initialize assigns it from ServiceManager.Settings, so calling Save before
		/// Initialize throws a NullReferenceException.
		/// </summary>
		private Settings _settings;
		private System.Windows.Forms.GroupBox grpOutput;
		private System.Windows.Forms.CheckBox chkRedirectOutput;
		private System.Windows.Forms.CheckBox chkRunFromCommandPrompt;
		private System.Windows.Forms.GroupBox grpCloseSnippet;
		private System.Windows.Forms.CheckBox chkPromptToSaveOnCloseIfModified;
		private System.Windows.Forms.GroupBox grpMinimize;
		private System.Windows.Forms.CheckBox chkMinimizeToTray;
		private System.Windows.Forms.CheckBox chkMinimizeToTrayOnClose;
		private System.Windows.Forms.CheckBox chkStartMinimized;
		private System.Windows.Forms.CheckBox chkSaveWindowLocation;

		public GeneralControl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.grpOutput = new System.Windows.Forms.GroupBox();
			this.chkRedirectOutput = new System.Windows.Forms.CheckBox();
			this.chkRunFromCommandPrompt = new System.Windows.Forms.CheckBox();
			this.grpCloseSnippet = new System.Windows.Forms.GroupBox();
			this.chkPromptToSaveOnCloseIfModified = new System.Windows.Forms.CheckBox();
			this.grpMinimize = new System.Windows.Forms.GroupBox();
			this.chkMinimizeToTray = new System.Windows.Forms.CheckBox();
			this.chkMinimizeToTrayOnClose = new System.Windows.Forms.CheckBox();
			this.chkStartMinimized = new System.Windows.Forms.CheckBox();
			this.chkSaveWindowLocation = new System.Windows.Forms.CheckBox();
			this.grpOutput.SuspendLayout();
			this.grpCloseSnippet.SuspendLayout();
			this.grpMinimize.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpOutput
			// 
			this.grpOutput.Controls.Add(this.chkRedirectOutput);
			this.grpOutput.Controls.Add(this.chkRunFromCommandPrompt);
			this.grpOutput.Location = new System.Drawing.Point(0, 0);
			this.grpOutput.Name = "grpOutput";
			this.grpOutput.Size = new System.Drawing.Size(320, 72);
			this.grpOutput.TabIndex = 0;
			this.grpOutput.TabStop = false;
			this.grpOutput.Text = "Output";
			// 
			// chkRedirectOutput
			// 
			this.chkRedirectOutput.Location = new System.Drawing.Point(12, 16);
			this.chkRedirectOutput.Name = "chkRedirectOutput";
			this.chkRedirectOutput.Size = new System.Drawing.Size(296, 24);
			this.chkRedirectOutput.TabIndex = 0;
			this.chkRedirectOutput.Text = "Redirect output to Output listbox";
			// 
			// chkRunFromCommandPrompt
			// 
			this.chkRunFromCommandPrompt.Location = new System.Drawing.Point(12, 40);
			this.chkRunFromCommandPrompt.Name = "chkRunFromCommandPrompt";
			this.chkRunFromCommandPrompt.Size = new System.Drawing.Size(296, 24);
			this.chkRunFromCommandPrompt.TabIndex = 1;
			this.chkRunFromCommandPrompt.Text = "Run from Command Prompt";
			// 
			// grpCloseSnippet
			// 
			this.grpCloseSnippet.Controls.Add(this.chkPromptToSaveOnCloseIfModified);
			this.grpCloseSnippet.Location = new System.Drawing.Point(0, 80);
			this.grpCloseSnippet.Name = "grpCloseSnippet";
			this.grpCloseSnippet.Size = new System.Drawing.Size(320, 44);
			this.grpCloseSnippet.TabIndex = 1;
			this.grpCloseSnippet.TabStop = false;
			this.grpCloseSnippet.Text = "Close snippet";
			// 
			// chkPromptToSaveOnCloseIfModified
			// 
			this.chkPromptToSaveOnCloseIfModified.Location = new System.Drawing.Point(12, 16);
			this.chkPromptToSaveOnCloseIfModified.Name = "chkPromptToSaveOnCloseIfModified";
			this.chkPromptToSaveOnCloseIfModified.Size = new System.Drawing.Size(296, 20);
			this.chkPromptToSaveOnCloseIfModified.TabIndex = 0;
			this.chkPromptToSaveOnCloseIfModified.Text = "Prompt to save if modified";
			// 
			// grpMinimize
			// 
			this.grpMinimize.Controls.Add(this.chkMinimizeToTray);
			this.grpMinimize.Controls.Add(this.chkMinimizeToTrayOnClose);
			this.grpMinimize.Controls.Add(this.chkStartMinimized);
			this.grpMinimize.Controls.Add(this.chkSaveWindowLocation);
			this.grpMinimize.Location = new System.Drawing.Point(0, 132);
			this.grpMinimize.Name = "grpMinimize";
			this.grpMinimize.Size = new System.Drawing.Size(320, 108);
			this.grpMinimize.TabIndex = 2;
			this.grpMinimize.TabStop = false;
			this.grpMinimize.Text = "Window";
			// 
			// chkMinimizeToTray
			// 
			this.chkMinimizeToTray.Location = new System.Drawing.Point(12, 16);
			this.chkMinimizeToTray.Name = "chkMinimizeToTray";
			this.chkMinimizeToTray.Size = new System.Drawing.Size(296, 20);
			this.chkMinimizeToTray.TabIndex = 0;
			this.chkMinimizeToTray.Text = "Minimize to notification area";
			this.chkMinimizeToTray.CheckedChanged += new System.EventHandler(this.chkMinimizeToTray_CheckedChanged);
			// 
			// chkMinimizeToTrayOnClose
			// 
			this.chkMinimizeToTrayOnClose.Location = new System.Drawing.Point(12, 38);
			this.chkMinimizeToTrayOnClose.Name = "chkMinimizeToTrayOnClose";
			this.chkMinimizeToTrayOnClose.Size = new System.Drawing.Size(296, 20);
			this.chkMinimizeToTrayOnClose.TabIndex = 1;
			this.chkMinimizeToTrayOnClose.Text = "Minimize when close button is clicked";
			// 
			// chkStartMinimized
			// 
			this.chkStartMinimized.Enabled = false;
			this.chkStartMinimized.Location = new System.Drawing.Point(12, 60);
			this.chkStartMinimized.Name = "chkStartMinimized";
			this.chkStartMinimized.Size = new System.Drawing.Size(296, 20);
			this.chkStartMinimized.TabIndex = 2;
			this.chkStartMinimized.Text = "Place in the notification area when started";
			// 
			// chkSaveWindowLocation
			// 
			this.chkSaveWindowLocation.Location = new System.Drawing.Point(12, 82);
			this.chkSaveWindowLocation.Name = "chkSaveWindowLocation";
			this.chkSaveWindowLocation.Size = new System.Drawing.Size(296, 20);
			this.chkSaveWindowLocation.TabIndex = 3;
			this.chkSaveWindowLocation.Text = "Remember the window location";
			// 
			// GeneralControl
			// 
			this.Controls.Add(this.grpOutput);
			this.Controls.Add(this.grpCloseSnippet);
			this.Controls.Add(this.grpMinimize);
			this.Name = "GeneralControl";
			this.Size = new System.Drawing.Size(326, 244);
			this.grpOutput.ResumeLayout(false);
			this.grpCloseSnippet.ResumeLayout(false);
			this.grpMinimize.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Starting in the notification area is offered only while minimizing goes there.
		/// </summary>
		private void chkMinimizeToTray_CheckedChanged(object sender, System.EventArgs e)
		{
			chkStartMinimized.Enabled = chkMinimizeToTray.Checked;
		}

		public void Initialize(ServiceContainer serviceContainer)
		{
			_settings = ServiceManager.Settings;

			chkRedirectOutput.Checked = _settings.RedirectOutput;
			chkRunFromCommandPrompt.Checked = _settings.RunFromCommandPrompt;
			chkPromptToSaveOnCloseIfModified.Checked = _settings.PromptToSaveOnClosedIfModified;
			// Setting Checked fires chkMinimizeToTray_CheckedChanged only when the value changes.
			// A stored true enables chkStartMinimized. A stored false fires nothing, and the box
			// stays disabled as the designer left it.
			chkMinimizeToTray.Checked = _settings.MinimizeToTray;
			chkMinimizeToTrayOnClose.Checked = _settings.MinimizeToTrayOnClose;
			chkStartMinimized.Checked = _settings.StartMinimized;
			chkSaveWindowLocation.Checked = _settings.SaveWindowLocation;
		}

		public void Save()
		{
			_settings.RedirectOutput = chkRedirectOutput.Checked;
			_settings.RunFromCommandPrompt = chkRunFromCommandPrompt.Checked;
			_settings.PromptToSaveOnClosedIfModified = chkPromptToSaveOnCloseIfModified.Checked;
			_settings.MinimizeToTray = chkMinimizeToTray.Checked;
			_settings.MinimizeToTrayOnClose = chkMinimizeToTrayOnClose.Checked;
			// Save writes Checked whether or not the box is enabled. A stored true that is shown
			// checked but disabled is therefore saved as true again.
			_settings.StartMinimized = chkStartMinimized.Checked;
			_settings.SaveWindowLocation = chkSaveWindowLocation.Checked;
		}
	}
}
