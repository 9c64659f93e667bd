/*
 * Options page for forcing snippets onto a particular runtime version. Initialize copies
 * ServiceManager.Settings into the check box and fills the list from
 * CompilerUtil.GetRuntimeVersions. The check box enables or disables the list. Save writes both
 * values back to the settings object, so Initialize must run first.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using qualenex.SnippetCompiler.Services;

using qualenex.SnippetCompiler.Controls.Options;
using qualenex.SnippetCompiler.Configuration;

namespace qualenex.SnippetCompiler.Controls.Options
{
	/// <summary>
	/// A settings control for setting the snippet runtime.
	/// </summary>
	internal class RuntimeControl 
        : UserControl, ISettingsControl
	{
        #region Variables
		private Settings _settings;

        private System.Windows.Forms.GroupBox themedGroupBox14;
        private System.Windows.Forms.Label themedLabel7;
        private System.Windows.Forms.ListBox lstRuntimes;
        private System.Windows.Forms.CheckBox chkForceRuntime;

        /// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        #endregion

        #region .ctor/Dispose
        /// <summary>
		/// Creates a new <see cref="RuntimeControl"/> class.
		/// </summary>
		public RuntimeControl()
		{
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
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.themedGroupBox14 = new System.Windows.Forms.GroupBox();
            this.themedLabel7 = new System.Windows.Forms.Label();
            this.lstRuntimes = new System.Windows.Forms.ListBox();
            this.chkForceRuntime = new System.Windows.Forms.CheckBox();
            this.themedGroupBox14.SuspendLayout();
            this.SuspendLayout();
            // 
            // themedGroupBox14
            // 
            this.themedGroupBox14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.themedGroupBox14.Controls.Add(this.themedLabel7);
            this.themedGroupBox14.Controls.Add(this.lstRuntimes);
            this.themedGroupBox14.Controls.Add(this.chkForceRuntime);
            this.themedGroupBox14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.themedGroupBox14.Location = new System.Drawing.Point(0, 0);
            this.themedGroupBox14.Name = "themedGroupBox14";
            this.themedGroupBox14.Size = new System.Drawing.Size(320, 140);
            this.themedGroupBox14.TabIndex = 2;
            this.themedGroupBox14.TabStop = false;
            this.themedGroupBox14.Text = "Snippet runtime version";
            // 
            // themedLabel7
            // 
            this.themedLabel7.Location = new System.Drawing.Point(26, 40);
            this.themedLabel7.Name = "themedLabel7";
            this.themedLabel7.Size = new System.Drawing.Size(286, 30);
            this.themedLabel7.TabIndex = 0;
            this.themedLabel7.Text = "Forces the snippet to run against a specific version of the .NET Framework.";
            // 
            // lstRuntimes
            // 
            this.lstRuntimes.Enabled = false;
            this.lstRuntimes.FormattingEnabled = true;
            this.lstRuntimes.Location = new System.Drawing.Point(28, 72);
            this.lstRuntimes.Name = "lstRuntimes";
            this.lstRuntimes.Size = new System.Drawing.Size(284, 43);
            this.lstRuntimes.TabIndex = 1;
            // 
            // chkForceRuntime
            // 
            this.chkForceRuntime.Location = new System.Drawing.Point(12, 16);
            this.chkForceRuntime.Name = "chkForceRuntime";
            this.chkForceRuntime.Size = new System.Drawing.Size(232, 24);
            this.chkForceRuntime.TabIndex = 0;
            this.chkForceRuntime.Text = "Force runtime version";
            this.chkForceRuntime.CheckedChanged += new System.EventHandler(this.chkForceRuntime_CheckedChanged);
            // 
            // RuntimeControl
            // 
            this.Controls.Add(this.themedGroupBox14);
            this.Name = "RuntimeControl";
            this.Size = new System.Drawing.Size(320, 268);
            this.themedGroupBox14.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #region Initialize
        /// <summary>
		/// Initializes the control.
		/// </summary>
		/// <param name="serviceContainer">The service container (see <see cref="ServiceManager"/>).</param>
		public void Initialize(ServiceContainer serviceContainer)
		{
			_settings = ServiceManager.Settings;

			// Setting this to true fires chkForceRuntime_CheckedChanged, which enables the list.
			// When it is false, the list keeps the disabled state set in InitializeComponent.
			chkForceRuntime.Checked = _settings.ForceRuntime;

			lstRuntimes.Items.AddRange(CompilerUtil.GetRuntimeVersions());
			// FindStringExact ignores case and returns -1 when the stored version is not in the
			// list, which leaves nothing selected.
			lstRuntimes.SelectedIndex = lstRuntimes.FindStringExact(_settings.ForcedRuntimeVersion);
		}
		#endregion
		
		#region GetCurrentRuntimeString
		private static string GetCurrentRuntimeString()
		{
			// Builds text such as 'v4.0.30319' from the major, minor and build numbers of the
			// running runtime; the revision is left out.
			return String.Format("v{0}.{1}.{2}", Environment.Version.Major, Environment.Version.Minor, Environment.Version.Build);
		}
		#endregion

		#region Save
		/// <summary>
		/// Saves the values to the settings.
		/// </summary>
		public void Save()
		{
			_settings.ForceRuntime = chkForceRuntime.Checked;
			// With nothing selected this stores null, even when ForceRuntime is true. The list is
			// read whether or not it is enabled.
			_settings.ForcedRuntimeVersion = (string)lstRuntimes.SelectedItem;
		}
		#endregion
		
		private void chkForceRuntime_CheckedChanged(object sender, System.EventArgs e)
		{
			lstRuntimes.Enabled = chkForceRuntime.Checked;
		}
	}
}
