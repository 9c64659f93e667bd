/*
 * Options page for build settings: it shows whether debug symbols are generated and lets the user
 * pick the default compiler from the installed languages. Initialize fills the controls from the
 * shared settings object. It must run before Save, which writes the check box and the selected
 * language back to that same object.
 */
using System.ComponentModel;
using System.Windows.Forms;

using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.Languages;
using qualenex.SnippetCompiler.Services;
using System.ComponentModel.Design;


namespace qualenex.SnippetCompiler.Controls.Options {
	internal class BuildControl : UserControl, ISettingsControl {

        #region Construction and Initialization

        private Settings _settings;
		private GroupBox groupBox1;
		private ListBox compilersListBox;
		private GroupBox themedGroupBox5;
		private CheckBox chkGenerateDebug;
		private Label themedLabel2;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public BuildControl() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.compilersListBox = new System.Windows.Forms.ListBox();
            this.themedGroupBox5 = new System.Windows.Forms.GroupBox();
            this.chkGenerateDebug = new System.Windows.Forms.CheckBox();
            this.themedLabel2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.themedGroupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.compilersListBox);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(318, 92);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Default Compiler";
            // 
            // compilersListBox
            // 
            this.compilersListBox.Location = new System.Drawing.Point(12, 20);
            this.compilersListBox.Name = "compilersListBox";
            this.compilersListBox.Size = new System.Drawing.Size(292, 56);
            this.compilersListBox.Sorted = true;
            this.compilersListBox.TabIndex = 0;
            // 
            // themedGroupBox5
            // 
            this.themedGroupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.themedGroupBox5.Controls.Add(this.chkGenerateDebug);
            this.themedGroupBox5.Controls.Add(this.themedLabel2);
            this.themedGroupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.themedGroupBox5.Location = new System.Drawing.Point(0, 100);
            this.themedGroupBox5.Name = "themedGroupBox5";
            this.themedGroupBox5.Size = new System.Drawing.Size(318, 92);
            this.themedGroupBox5.TabIndex = 3;
            this.themedGroupBox5.TabStop = false;
            this.themedGroupBox5.Text = "Symbols";
            // 
            // chkGenerateDebug
            // 
            this.chkGenerateDebug.Location = new System.Drawing.Point(12, 20);
            this.chkGenerateDebug.Name = "chkGenerateDebug";
            this.chkGenerateDebug.Size = new System.Drawing.Size(232, 20);
            this.chkGenerateDebug.TabIndex = 0;
            this.chkGenerateDebug.Text = "Generate debug symbols";
            // 
            // themedLabel2
            // 
            this.themedLabel2.Location = new System.Drawing.Point(26, 42);
            this.themedLabel2.Name = "themedLabel2";
            this.themedLabel2.Size = new System.Drawing.Size(288, 40);
            this.themedLabel2.TabIndex = 1;
            this.themedLabel2.Text = "Generating symbols will let you break into your snippet\'s code if an " +
                "exception is raised during execution or Debuger.Break() is called.";
            // 
            // BuildControl
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.themedGroupBox5);
            this.Name = "BuildControl";
            this.Size = new System.Drawing.Size(326, 200);
            this.groupBox1.ResumeLayout(false);
            this.themedGroupBox5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#endregion

		#region ISettingsControl Members

		/// <summary>
		/// The passed container is not used; the settings and the language list both come from
		/// ServiceManager.
		/// </summary>
		public void Initialize(ServiceContainer serviceContainer) {
			_settings = ServiceManager.Settings;

			chkGenerateDebug.Checked = _settings.GenerateDebugSymbols;
			
			foreach (ILanguage language in ServiceManager.LanguageManager.Languages) {
				// The list box is Sorted, so names appear alphabetically whatever order the
				// language manager returns them in.
				compilersListBox.Items.Add(language.Name);
			}

			// This runs after all names are added, because sorting shifts indexes as items arrive.
			// FindStringExact ignores case and returns -1 for a missing name, which leaves nothing
			// selected.
			compilersListBox.SelectedIndex = compilersListBox.FindStringExact(_settings.DefaultLanguageName);
		}

		public void Save() {
			_settings.GenerateDebugSymbols = chkGenerateDebug.Checked;

			object selectedItem = compilersListBox.SelectedItem;
			// With no selection, the previously saved default language is kept.
			if (selectedItem != null) _settings.DefaultLanguageName = selectedItem.ToString();
		}

		#endregion
	}
}
