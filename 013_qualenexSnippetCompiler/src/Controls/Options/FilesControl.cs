/*
 * Options page for two folder settings, the templates path and the saved snippets path. Initialize
 * copies both values from the shared settings into text boxes and must run before Save, which
 * writes the text back into the same settings object. The browse buttons change only the text
 * boxes, so nothing reaches the settings until Save is called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel.Design;

using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Controls.Options
{
    internal class FilesControl : System.Windows.Forms.UserControl, ISettingsControl
    {
        /// <summary>
        /// Assigned in Initialize, which therefore has to come before Save.
        /// </summary>
        private Settings _settings;

        private System.Windows.Forms.GroupBox themedGroupBox7;
        private System.Windows.Forms.Button cmdTemplatesPathFolderBrowser;
        private System.Windows.Forms.TextBox txtTemplatesPath;
        private System.Windows.Forms.GroupBox themedGroupBox13;
        private System.Windows.Forms.Button cmdSavedSnippetsPathFolderBrowser;
        private System.Windows.Forms.TextBox txtSavedSnippets;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public FilesControl()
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
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.themedGroupBox7 = new System.Windows.Forms.GroupBox();
            this.cmdTemplatesPathFolderBrowser = new System.Windows.Forms.Button();
            this.txtTemplatesPath = new System.Windows.Forms.TextBox();
            this.themedGroupBox13 = new System.Windows.Forms.GroupBox();
            this.cmdSavedSnippetsPathFolderBrowser = new System.Windows.Forms.Button();
            this.txtSavedSnippets = new System.Windows.Forms.TextBox();
            this.themedGroupBox7.SuspendLayout();
            this.themedGroupBox13.SuspendLayout();
            this.SuspendLayout();
            // 
            // themedGroupBox7
            // 
            this.themedGroupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
																			   | System.Windows.Forms.AnchorStyles.Right));
            this.themedGroupBox7.Controls.Add(this.cmdTemplatesPathFolderBrowser);
            this.themedGroupBox7.Controls.Add(this.txtTemplatesPath);
            this.themedGroupBox7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.themedGroupBox7.Location = new System.Drawing.Point(0, 0);
            this.themedGroupBox7.Name = "themedGroupBox7";
            this.themedGroupBox7.Size = new System.Drawing.Size(320, 52);
            this.themedGroupBox7.TabIndex = 2;
            this.themedGroupBox7.TabStop = false;
            this.themedGroupBox7.Text = "Templates path";
            // 
            // cmdTemplatesPathFolderBrowser
            // 
            this.cmdTemplatesPathFolderBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdTemplatesPathFolderBrowser.Location = new System.Drawing.Point(288, 19);
            this.cmdTemplatesPathFolderBrowser.Name = "cmdTemplatesPathFolderBrowser";
            this.cmdTemplatesPathFolderBrowser.Size = new System.Drawing.Size(24, 23);
            this.cmdTemplatesPathFolderBrowser.TabIndex = 1;
            this.cmdTemplatesPathFolderBrowser.Text = "...";
            this.cmdTemplatesPathFolderBrowser.Click += new System.EventHandler(this.cmdTemplatesPathFolderBrowser_Click);
            // 
            // txtTemplatesPath
            // 
            this.txtTemplatesPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
																				 | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTemplatesPath.Location = new System.Drawing.Point(8, 20);
            this.txtTemplatesPath.Name = "txtTemplatesPath";
            this.txtTemplatesPath.Size = new System.Drawing.Size(280, 20);
            this.txtTemplatesPath.TabIndex = 0;
            // 
            // themedGroupBox13
            // 
            this.themedGroupBox13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
																				  | System.Windows.Forms.AnchorStyles.Right)));
            this.themedGroupBox13.Controls.Add(this.cmdSavedSnippetsPathFolderBrowser);
            this.themedGroupBox13.Controls.Add(this.txtSavedSnippets);
            this.themedGroupBox13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.themedGroupBox13.Location = new System.Drawing.Point(0, 64);
            this.themedGroupBox13.Name = "themedGroupBox13";
            this.themedGroupBox13.Size = new System.Drawing.Size(320, 52);
            this.themedGroupBox13.TabIndex = 3;
            this.themedGroupBox13.TabStop = false;
            this.themedGroupBox13.Text = "My Code Snippets path";
            // 
            // cmdSavedSnippetsPathFolderBrowser
            // 
            this.cmdSavedSnippetsPathFolderBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSavedSnippetsPathFolderBrowser.Location = new System.Drawing.Point(288, 19);
            this.cmdSavedSnippetsPathFolderBrowser.Name = "cmdSavedSnippetsPathFolderBrowser";
            this.cmdSavedSnippetsPathFolderBrowser.Size = new System.Drawing.Size(24, 23);
            this.cmdSavedSnippetsPathFolderBrowser.TabIndex = 1;
            this.cmdSavedSnippetsPathFolderBrowser.Text = "...";
            this.cmdSavedSnippetsPathFolderBrowser.Click += new System.EventHandler(this.cmdSavedSnippetsPathFolderBrowser_Click);
            // 
            // txtSavedSnippets
            // 
            this.txtSavedSnippets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
																				  | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSavedSnippets.Location = new System.Drawing.Point(8, 20);
            this.txtSavedSnippets.Name = "txtSavedSnippets";
            this.txtSavedSnippets.Size = new System.Drawing.Size(280, 20);
            this.txtSavedSnippets.TabIndex = 0;
            // 
            // FilesControl
            // 
            this.Controls.Add(this.themedGroupBox7);
            this.Controls.Add(this.themedGroupBox13);
            this.Name = "FilesControl";
            this.Size = new System.Drawing.Size(326, 124);
            this.themedGroupBox7.ResumeLayout(false);
            this.themedGroupBox7.PerformLayout();
            this.themedGroupBox13.ResumeLayout(false);
            this.themedGroupBox13.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public void Initialize(ServiceContainer serviceContainer)
        {
            _settings = ServiceManager.Settings;

            this.txtTemplatesPath.Text = _settings.TemplatesPath;
            this.txtSavedSnippets.Text = _settings.SavedSnippetsPath;
        }

        public void Save()
        {
            // The text is written back as typed, with no check that the folders exist.
            _settings.TemplatesPath = this.txtTemplatesPath.Text;
            _settings.SavedSnippetsPath = this.txtSavedSnippets.Text;
        }

        private void cmdTemplatesPathFolderBrowser_Click(object sender, System.EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = "Select the folder where templates are located.";

                // The dialog starts at the current folder only when that folder exists; otherwise it
                // opens at its default location.
                if (Directory.Exists(this.txtTemplatesPath.Text))
                {
                    dlg.SelectedPath = this.txtTemplatesPath.Text;
                }

                // Cancelling the dialog leaves the typed path unchanged.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.txtTemplatesPath.Text = dlg.SelectedPath;
                }
            }
        }

        private void cmdSavedSnippetsPathFolderBrowser_Click(object sender, System.EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = "Select the folder where snippets are located.";

                // Same rule as the templates browser: an existing folder is preselected, and
                // cancelling keeps the text.
                if (Directory.Exists(this.txtSavedSnippets.Text))
                {
                    dlg.SelectedPath = this.txtSavedSnippets.Text;
                }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.txtSavedSnippets.Text = dlg.SelectedPath;
                }
            }
        }
    }
}
