/*
 * Shows an options dialog that edits the shared Settings instance. Load copies each setting into
 * its control, and OK copies every control back before closing. Cancel carries DialogResult.Cancel
 * and has no handler, so it closes without writing anything. Each tab is an OptionsTabPage whose
 * HasHelp and HelpAnchor drive the Help button. Some check boxes enable or clear the controls that
 * depend on them. The font tabs list installed families and sizes 6 to 30, and redraw a sample box
 * whenever a selection changes.
 */
using qualenex.Win32;
using ISSE = qualenex.SnippetCompiler.IntelliSense;
 
namespace qualenex.SnippetCompiler
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using qualenex.Windows.Forms.Themed;

	public class OptionsForm : System.Windows.Forms.Form
	{
		private OptionsTabPage tabRun;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox themedGroupBox14;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkForceRuntime;
		private qualenex.Windows.Forms.Themed.ThemedLabel themedLabel7;
		private System.Windows.Forms.ListBox lstRuntimes;
		private OptionsTabPage tabAutoUpdate;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox themedGroupBox15;
		private qualenex.Windows.Forms.Themed.ThemedLabel themedLabel8;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkCheckForNewVersion;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkAllowUnsafeCodeBlocks;
		private OptionsTabPage tabFiles;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox themedGroupBox7;
		private System.Windows.Forms.Button cmdTemplatesPathFolderBrowser;
		private System.Windows.Forms.TextBox txtTemplatesPath;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox themedGroupBox13;
		private System.Windows.Forms.Button cmdSavedSnippetsPathFolderBrowser;
		private System.Windows.Forms.TextBox txtSavedSnippets;
		private System.Windows.Forms.Button cmdHelp;
		private qualenex.Windows.Forms.Themed.ThemedLabel themedLabel6;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkCreateXmlDocumentation;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkOptionExplicit;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkOptionCompareBinary;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkOptionStrict;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkMinimizeToTray;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox themedGroupBox10;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkStartMinimized;
		private OptionsTabPage tabIntellisense;
		private qualenex.Windows.Forms.Themed.ThemedLabel themedLabel3;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox themedGroupBox9;
		private qualenex.Windows.Forms.Themed.ThemedLabel themedLabel4;
		private qualenex.Windows.Forms.Themed.ThemedLabel themedLabel5;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkMemberCompletion;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkMethodSignature;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkMethodInformation;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox grpMethodInformation;
		private OptionsTabPage tabCompiler;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox themedGroupBox11;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox themedGroupBox12;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkShowPathOnTab;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox groupBox4;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox groupBox5;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox themedGroupBox8;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkEnableBraceMatching;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkShowWhiteSpace;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkInsertSpacesForTabs;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkDisplayMultipleTabRows;
		private System.Windows.Forms.TabControl tabControl;
		private OptionsTabPage tabGeneral;
		private OptionsTabPage tabEditor;
		private OptionsTabPage tabBuild;
		private OptionsTabPage tabWeb;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox groupBox3;
		private qualenex.Windows.Forms.Themed.ThemedLinkLabel lblDownloadCassini;
		private System.Windows.Forms.Button cmdWebRoot;
		private System.Windows.Forms.TextBox txtWebRoot;
		private qualenex.Windows.Forms.Themed.ThemedLabel label6;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox themedGroupBox6;
		private System.Windows.Forms.TextBox txtWebUrl;
		private qualenex.Windows.Forms.Themed.ThemedLabel themedLabel1;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox groupBox1;
		private System.Windows.Forms.RadioButton radCSharp;
		private System.Windows.Forms.RadioButton radVB;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkAsteriskOnTab;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkPromptToSaveOnCloseIfModified;
		private qualenex.Windows.Forms.Themed.ThemedLabel themedLabel2;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkShowLineNumbers;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkEnableFolding;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox themedGroupBox2;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox themedGroupBox3;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox themedGroupBox4;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox themedGroupBox5;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkGenerateDebug;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkRedirectOutput;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox groupBox2;
		private System.Windows.Forms.FontDialog fontDialog;
		private System.Windows.Forms.ComboBox cmbEditorFontName;
		private System.Windows.Forms.ComboBox cmbEditorFontSize;
		private System.Windows.Forms.ComboBox cmbOutputFontName;
		private System.Windows.Forms.ComboBox cmbOutputFontSize;
		private System.Windows.Forms.ComboBox cmbErrorFontSize;
		private System.Windows.Forms.ComboBox cmbErrorFontName;
		private OptionsTabPage tabFonts;
		private System.Windows.Forms.TextBox txtEditorSample;
		private System.Windows.Forms.TextBox txtOutputSample;
		private System.Windows.Forms.TextBox txtErrorSample;
		private qualenex.Windows.Forms.Themed.ThemedGroupBox themedGroupBox1;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkMinimizeToTrayOnClose;
		private qualenex.Windows.Forms.Themed.ThemedCheckBox chkRunFromCommandPrompt;

		// Font family array
		private FontFamily[] _fontFamilies = FontFamily.Families;
		/// <summary>
		/// Writes go straight to the shared instance, so other code reading Settings sees new
		/// values as soon as cmdOK_Click assigns them; nothing is written earlier.
		/// </summary>
		private Settings _settings = Settings.Instance;

		/// <summary>
		/// Matches the visible tab Text exactly and case-sensitively, and the first match wins; for
		/// example "Fonts" selects tabFonts and "fonts" throws. Changing the selection raises
		/// SelectedIndexChanged, which updates the Help button.
		/// </summary>
		public void SetPage(string pageText)
		{
			foreach (TabPage page in tabControl.TabPages)
			{
				if (page.Text == pageText)
				{
					tabControl.SelectedTab = page;
					return;
				}
			}
			
			// No tab carried the requested text, so no selection was made.
			throw new ArgumentException("Could not find a tab with the text " + pageText, "pageText");
		}

		#region [ Events ]

		/// <summary>
		/// Assigning true to chkMinimizeToTray, chkMethodSignature or chkForceRuntime raises their
		/// CheckedChanged handlers. Those handlers enable the controls the designer left disabled,
		/// so these assignments must run after InitializeComponent wired the events.
		/// </summary>
		private void OptionsForm_Load(object sender, System.EventArgs e)
		{
			this.chkRedirectOutput.Checked = _settings.RedirectOutput;
			this.chkGenerateDebug.Checked = _settings.GenerateDebugSymbols;

			this.txtWebRoot.Text = _settings.WebRoot;
			this.chkMinimizeToTrayOnClose.Checked = _settings.MinimizeToTrayOnClose;
			this.chkRunFromCommandPrompt.Checked = _settings.RunFromCommandPrompt;
			this.txtWebUrl.Text = _settings.WebUrl;

			this.chkShowLineNumbers.Checked = _settings.ShowLineNumbers;
			this.chkEnableFolding.Checked = _settings.EnableFolding;
			this.txtTemplatesPath.Text = _settings.TemplatesPath;
			this.chkShowPathOnTab.Checked = _settings.ShowPathOnTab;
			this.chkStartMinimized.Checked = _settings.StartMinimized;
			this.chkEnableBraceMatching.Checked = _settings.EnableBraceMatching;
			this.chkShowWhiteSpace.Checked = _settings.ShowWhiteSpace;
			this.chkInsertSpacesForTabs.Checked = _settings.InsertSpacesForTabs;
			this.chkDisplayMultipleTabRows.Checked = _settings.MultiRowTabs;
			this.chkAsteriskOnTab.Checked = _settings.AsteriskOnTab;
			this.chkPromptToSaveOnCloseIfModified.Checked = _settings.PromptToSaveOnClosedIfModified;
			this.chkMethodSignature.Checked = _settings.EnableMethodSignature;
			this.chkMemberCompletion.Checked = _settings.EnableMemberCompletion;
			this.chkMethodInformation.Checked = _settings.ShowMethodInformation;
			
			this.chkCreateXmlDocumentation.Checked = _settings.CreateXmlDocumentation;
			this.chkOptionExplicit.Checked = _settings.OptionExplicit;
			this.chkOptionCompareBinary.Checked = _settings.OptionCompareBinary;
			this.chkOptionStrict.Checked = _settings.OptionStrict;

			this.chkMinimizeToTray.Checked = _settings.MinimizeToTray;
			this.txtSavedSnippets.Text = _settings.SavedSnippetsPath;
			this.chkAllowUnsafeCodeBlocks.Checked = _settings.AllowUnsafeCodeBlocks;
			this.chkForceRuntime.Checked = _settings.ForceRuntime;
			this.chkCheckForNewVersion.Checked = _settings.CheckForNewVersion;

			// Any compiler value other than CSharp selects the Visual Basic button.
			if (_settings.DefaultCompiler == CompilerType.CSharp)
			{
				this.radCSharp.Checked = true;
			}
			else
			{
				this.radVB.Checked = true;
			}

			// populate runtimes
			this.lstRuntimes.Items.AddRange(CompilerUtil.GetRuntimeVersions());
			// FindStringExact returns -1 when the saved version is not in the list, which leaves
			// nothing selected.
			this.lstRuntimes.SelectedIndex = this.lstRuntimes.FindStringExact(_settings.ForcedRuntimeVersion);

			// populate font settings
			PopulateFontSizeCombo(this.cmbEditorFontSize, _settings.EditorFontSize);
			// Sizes are filled before names. The name selection raises the sample handler, which
			// parses the size combo's Text, and by then a size is already selected.
			PopulateFontSizeCombo(this.cmbOutputFontSize, _settings.OutputFontSize);
			PopulateFontSizeCombo(this.cmbErrorFontSize, _settings.ErrorFontSize);

			// Each selection here raises UpdateEditorSample, UpdateErrorSample or
			// UpdateOutputSample, so the sample boxes show the saved fonts as soon as the form
			// appears.
			PopulateFontNameCombo(this.cmbEditorFontName, _settings.EditorFontName);
			PopulateFontNameCombo(this.cmbErrorFontName, _settings.ErrorFontName);
			PopulateFontNameCombo(this.cmbOutputFontName, _settings.OutputFontName);
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Warns only when method information was on, is being switched off now, and its data
			// is already loaded. Nothing in this form unloads that data.
			if (this._settings.ShowMethodInformation && ! this.chkMethodInformation.Checked && ISSE.IntelliSenseUtil.IsLoaded)
			{
				Util.ShowInfoMessageBox("IntelliSense", "IntelliSense method information will stay in memory until you restart SnippetCompiler");
			}

			_settings.RedirectOutput = this.chkRedirectOutput.Checked;
			// Only the C# button maps to CSharp; every other state stores VisualBasic.
			_settings.DefaultCompiler = (this.radCSharp.Checked) ? CompilerType.CSharp : CompilerType.VisualBasic;
			_settings.EditorFontName = this.cmbEditorFontName.Text;
			// The size combos are DropDownList. Their Text is a selected item such as "12", or the
			// saved size that PopulateFontSizeCombo added when it matched no item.
			_settings.EditorFontSize = float.Parse(this.cmbEditorFontSize.Text);
			_settings.ErrorFontName = this.cmbErrorFontName.Text;
			_settings.ErrorFontSize = float.Parse(this.cmbErrorFontSize.Text);
			_settings.OutputFontName = this.cmbOutputFontName.Text;
			_settings.OutputFontSize = float.Parse(this.cmbOutputFontSize.Text);
			_settings.MinimizeToTrayOnClose = this.chkMinimizeToTrayOnClose.Checked;
			_settings.RunFromCommandPrompt = this.chkRunFromCommandPrompt.Checked;
			_settings.GenerateDebugSymbols =  this.chkGenerateDebug.Checked;
			_settings.WebRoot = this.txtWebRoot.Text;
			_settings.WebUrl = this.txtWebUrl.Text;
			_settings.ShowLineNumbers = this.chkShowLineNumbers.Checked;
			_settings.EnableFolding = this.chkEnableFolding.Checked;
			_settings.TemplatesPath = this.txtTemplatesPath.Text;
			_settings.ShowPathOnTab = this.chkShowPathOnTab.Checked;
			_settings.StartMinimized = this.chkStartMinimized.Checked;
			_settings.EnableBraceMatching = this.chkEnableBraceMatching.Checked;
			_settings.ShowWhiteSpace = this.chkShowWhiteSpace.Checked;
			_settings.InsertSpacesForTabs = this.chkInsertSpacesForTabs.Checked;
			_settings.MultiRowTabs = this.chkDisplayMultipleTabRows.Checked;
			_settings.AsteriskOnTab = this.chkAsteriskOnTab.Checked;
			_settings.PromptToSaveOnClosedIfModified = this.chkPromptToSaveOnCloseIfModified.Checked;
			_settings.EnableMethodSignature = this.chkMethodSignature.Checked;
			_settings.EnableMemberCompletion = chkMemberCompletion.Checked;
			_settings.ShowMethodInformation = this.chkMethodInformation.Checked;

			_settings.CreateXmlDocumentation = this.chkCreateXmlDocumentation.Checked;
			_settings.OptionExplicit = this.chkOptionExplicit.Checked;
			_settings.OptionCompareBinary = this.chkOptionCompareBinary.Checked;
			_settings.OptionStrict = this.chkOptionStrict.Checked;

			_settings.MinimizeToTray = this.chkMinimizeToTray.Checked;
			_settings.SavedSnippetsPath = this.txtSavedSnippets.Text;
			_settings.AllowUnsafeCodeBlocks = this.chkAllowUnsafeCodeBlocks.Checked;
			_settings.ForceRuntime = this.chkForceRuntime.Checked;
			// SelectedItem is null when the list has no selection, for example after Load found no
			// match for the saved version.
			_settings.ForcedRuntimeVersion = (string) this.lstRuntimes.SelectedItem;
			_settings.CheckForNewVersion = this.chkCheckForNewVersion.Checked;

			// Loads only when the option is now on and the data is not yet present. This runs
			// after ShowMethodInformation was assigned, so the check reads the new value. The wait
			// cursor covers the load, which runs synchronously on the UI thread.
			if (_settings.ShowMethodInformation && ! ISSE.IntelliSenseUtil.IsLoaded)
			{
				Cursor = Cursors.WaitCursor;
				ISSE.IntelliSenseUtil.LoadMethodInformation();
				Cursor = Cursors.Default;
			}

			// Every setting has already been written above, so closing only dismisses the dialog.
			Close();
		}

		/// <summary>
		/// Hands the fixed address to the shell, which opens it with the handler registered for its
		/// scheme.
		/// </summary>
		private void lblDownloadCassini_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Process.Start("http://www.asp.net/Projects/Cassini/Download/Default.aspx?tabindex=0&tabid=1");
		}

		/// <summary>
		/// Adds whole sizes 6 through 30 and selects the one equal to size. A saved size that is
		/// fractional or outside that range, for example 10.5 or 36, is added after them and selected.
		/// </summary>
		private void PopulateFontSizeCombo(ComboBox combo, float size)
		{
			for (int i = 6; i <= 30; i++)
			{
				int index = combo.Items.Add(i);
				// Compares an int to a float exactly, so a saved 12.0 matches item 12 at index 6,
				// while 10.5 matches nothing.
				if (i == size)
				{
					combo.SelectedIndex = index;
				}
			}

			if (combo.SelectedIndex == -1)
			{
				// Items.Add returns the new item's index. With 25 whole sizes already present, a
				// saved 36 lands at index 25 and is selected.
				combo.SelectedIndex = combo.Items.Add(size);
			}
		}

		/// <summary>
		/// Lists every family in _fontFamilies, which was read once when the form was created. The
		/// family name must match exactly; if none does, nothing is selected and the combo's Text
		/// stays empty.
		/// </summary>
		private void PopulateFontNameCombo(ComboBox combo, string name)
		{
			int index;

			foreach (FontFamily family in _fontFamilies)
			{
				index = combo.Items.Add(family.Name);
				if (family.Name == name)
				{
					combo.SelectedIndex = index;
				}
			}
		}

		/// <summary>
		/// Wired to both editor combos, so it also runs while Load fills them. It reads the current
		/// Text of both combos, whichever one changed.
		/// </summary>
		private void UpdateEditorSample(object sender, System.EventArgs e)
		{
			this.txtEditorSample.Font = new Font(this.cmbEditorFontName.Text, float.Parse(this.cmbEditorFontSize.Text));
		}

		/// <summary>
		/// Same pattern for the output window pair of combos.
		/// </summary>
		private void UpdateOutputSample(object sender, System.EventArgs e)
		{
			this.txtOutputSample.Font = new Font(this.cmbOutputFontName.Text, float.Parse(this.cmbOutputFontSize.Text));
		}

		/// <summary>
		/// Same pattern for the error window pair of combos.
		/// </summary>
		private void UpdateErrorSample(object sender, System.EventArgs e)
		{
			this.txtErrorSample.Font = new Font(this.cmbErrorFontName.Text, float.Parse(this.cmbErrorFontSize.Text));
		}
		#endregion

		#region Folder browser events

		/// <summary>
		/// OnlyFilesystem limits the picker to file-system folders. The text box changes only when
		/// the dialog returns OK, so cancelling keeps the typed path.
		/// </summary>
		private void cmdWebRoot_Click(object sender, System.EventArgs e)
		{
			qualenex.Win32.FolderBrowser folderBrowser = new qualenex.Win32.FolderBrowser();

			folderBrowser.OnlyFilesystem = true;
     
			if (folderBrowser.ShowDialog() == DialogResult.OK)
			{
				this.txtWebRoot.Text = folderBrowser.DirectoryPath;
			}
		}

		/// <summary>
		/// Same folder-picker pattern; the result goes to the templates path box.
		/// </summary>
		private void cmdTemplatesPathFolderBrowser_Click(object sender, System.EventArgs e)
		{
			qualenex.Win32.FolderBrowser folderBrowser = new qualenex.Win32.FolderBrowser();

			folderBrowser.OnlyFilesystem = true;
     
			if (folderBrowser.ShowDialog() == DialogResult.OK)
			{
				this.txtTemplatesPath.Text = folderBrowser.DirectoryPath;
			}
		}

		/// <summary>
		/// Same folder-picker pattern; the result goes to the saved snippets path box.
		/// </summary>
		private void cmdSavedSnippetsPathFolderBrowser_Click(object sender, System.EventArgs e)
		{
			qualenex.Win32.FolderBrowser folderBrowser = new qualenex.Win32.FolderBrowser();

			folderBrowser.OnlyFilesystem = true;
     
			if (folderBrowser.ShowDialog() == DialogResult.OK)
			{
				this.txtSavedSnippets.Text = folderBrowser.DirectoryPath;
			}
		}
		#endregion

		/// <summary>
		/// The method information group starts disabled in the designer and follows this box.
		/// Unchecking it disables the group but keeps chkMethodInformation's state, so OK still
		/// stores that value.
		/// </summary>
		private void chkMethodSignature_CheckedChanged(object sender, System.EventArgs e)
		{
			this.grpMethodInformation.Enabled = this.chkMethodSignature.Checked;
		}

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent builds the controls and wires every handler; the Load event fills
		/// them later. SetPage can therefore be called right after construction.
		/// </summary>
		public OptionsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// True means the call came from Dispose() rather than a finalizer, so managed
			// components may be released here.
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
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabGeneral = new qualenex.SnippetCompiler.OptionsTabPage();
			this.groupBox2 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.chkRedirectOutput = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.chkRunFromCommandPrompt = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.themedGroupBox1 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.chkStartMinimized = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.chkMinimizeToTrayOnClose = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.chkMinimizeToTray = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.themedGroupBox10 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.chkPromptToSaveOnCloseIfModified = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.tabRun = new qualenex.SnippetCompiler.OptionsTabPage();
			this.themedGroupBox14 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.lstRuntimes = new System.Windows.Forms.ListBox();
			this.chkForceRuntime = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.themedLabel7 = new qualenex.Windows.Forms.Themed.ThemedLabel();
			this.tabCompiler = new qualenex.SnippetCompiler.OptionsTabPage();
			this.themedGroupBox11 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.themedLabel6 = new qualenex.Windows.Forms.Themed.ThemedLabel();
			this.chkCreateXmlDocumentation = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.chkAllowUnsafeCodeBlocks = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.themedGroupBox12 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.chkOptionExplicit = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.chkOptionCompareBinary = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.chkOptionStrict = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.tabBuild = new qualenex.SnippetCompiler.OptionsTabPage();
			this.groupBox1 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.radCSharp = new System.Windows.Forms.RadioButton();
			this.radVB = new System.Windows.Forms.RadioButton();
			this.themedGroupBox5 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.chkGenerateDebug = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.themedLabel2 = new qualenex.Windows.Forms.Themed.ThemedLabel();
			this.tabFiles = new qualenex.SnippetCompiler.OptionsTabPage();
			this.themedGroupBox7 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.cmdTemplatesPathFolderBrowser = new System.Windows.Forms.Button();
			this.txtTemplatesPath = new System.Windows.Forms.TextBox();
			this.themedGroupBox13 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.cmdSavedSnippetsPathFolderBrowser = new System.Windows.Forms.Button();
			this.txtSavedSnippets = new System.Windows.Forms.TextBox();
			this.tabFonts = new qualenex.SnippetCompiler.OptionsTabPage();
			this.themedGroupBox2 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.cmbEditorFontName = new System.Windows.Forms.ComboBox();
			this.txtEditorSample = new System.Windows.Forms.TextBox();
			this.cmbEditorFontSize = new System.Windows.Forms.ComboBox();
			this.themedGroupBox3 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.cmbOutputFontName = new System.Windows.Forms.ComboBox();
			this.cmbOutputFontSize = new System.Windows.Forms.ComboBox();
			this.txtOutputSample = new System.Windows.Forms.TextBox();
			this.themedGroupBox4 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.cmbErrorFontSize = new System.Windows.Forms.ComboBox();
			this.cmbErrorFontName = new System.Windows.Forms.ComboBox();
			this.txtErrorSample = new System.Windows.Forms.TextBox();
			this.tabWeb = new qualenex.SnippetCompiler.OptionsTabPage();
			this.groupBox3 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.lblDownloadCassini = new qualenex.Windows.Forms.Themed.ThemedLinkLabel();
			this.cmdWebRoot = new System.Windows.Forms.Button();
			this.txtWebRoot = new System.Windows.Forms.TextBox();
			this.label6 = new qualenex.Windows.Forms.Themed.ThemedLabel();
			this.themedGroupBox6 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.txtWebUrl = new System.Windows.Forms.TextBox();
			this.themedLabel1 = new qualenex.Windows.Forms.Themed.ThemedLabel();
			this.tabEditor = new qualenex.SnippetCompiler.OptionsTabPage();
			this.groupBox4 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.chkShowLineNumbers = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.chkEnableFolding = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.chkEnableBraceMatching = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.chkShowWhiteSpace = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.chkInsertSpacesForTabs = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.groupBox5 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.chkAsteriskOnTab = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.chkShowPathOnTab = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.chkDisplayMultipleTabRows = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.tabIntellisense = new qualenex.SnippetCompiler.OptionsTabPage();
			this.themedGroupBox9 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.themedLabel4 = new qualenex.Windows.Forms.Themed.ThemedLabel();
			this.chkMethodSignature = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.themedGroupBox8 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.themedLabel3 = new qualenex.Windows.Forms.Themed.ThemedLabel();
			this.chkMemberCompletion = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.grpMethodInformation = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.themedLabel5 = new qualenex.Windows.Forms.Themed.ThemedLabel();
			this.chkMethodInformation = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.cmdHelp = new System.Windows.Forms.Button();
			this.tabAutoUpdate = new qualenex.SnippetCompiler.OptionsTabPage();
			this.themedGroupBox15 = new qualenex.Windows.Forms.Themed.ThemedGroupBox();
			this.themedLabel8 = new qualenex.Windows.Forms.Themed.ThemedLabel();
			this.chkCheckForNewVersion = new qualenex.Windows.Forms.Themed.ThemedCheckBox();
			this.tabControl.SuspendLayout();
			this.tabGeneral.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.themedGroupBox1.SuspendLayout();
			this.themedGroupBox10.SuspendLayout();
			this.tabRun.SuspendLayout();
			this.themedGroupBox14.SuspendLayout();
			this.tabCompiler.SuspendLayout();
			this.themedGroupBox11.SuspendLayout();
			this.themedGroupBox12.SuspendLayout();
			this.tabBuild.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.themedGroupBox5.SuspendLayout();
			this.tabFiles.SuspendLayout();
			this.themedGroupBox7.SuspendLayout();
			this.themedGroupBox13.SuspendLayout();
			this.tabFonts.SuspendLayout();
			this.themedGroupBox2.SuspendLayout();
			this.themedGroupBox3.SuspendLayout();
			this.themedGroupBox4.SuspendLayout();
			this.tabWeb.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.themedGroupBox6.SuspendLayout();
			this.tabEditor.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.tabIntellisense.SuspendLayout();
			this.themedGroupBox9.SuspendLayout();
			this.themedGroupBox8.SuspendLayout();
			this.grpMethodInformation.SuspendLayout();
			this.tabAutoUpdate.SuspendLayout();
			this.themedGroupBox15.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = FlatStyle.System;
			this.cmdCancel.Location = new System.Drawing.Point(238, 346);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "Cancel";
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdOK.FlatStyle = FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(154, 346);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.tabGeneral);
			this.tabControl.Controls.Add(this.tabAutoUpdate);
			this.tabControl.Controls.Add(this.tabIntellisense);
			this.tabControl.Controls.Add(this.tabRun);
			this.tabControl.Controls.Add(this.tabCompiler);
			this.tabControl.Controls.Add(this.tabBuild);
			this.tabControl.Controls.Add(this.tabFiles);
			this.tabControl.Controls.Add(this.tabFonts);
			this.tabControl.Controls.Add(this.tabWeb);
			this.tabControl.Controls.Add(this.tabEditor);
			this.tabControl.Location = new System.Drawing.Point(8, 12);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(306, 322);
			this.tabControl.TabIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.groupBox2);
			this.tabGeneral.Controls.Add(this.themedGroupBox1);
			this.tabGeneral.Controls.Add(this.themedGroupBox10);
			this.tabGeneral.HasHelp = false;
			this.tabGeneral.HelpAnchor = "";
			this.tabGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Size = new System.Drawing.Size(298, 296);
			this.tabGeneral.TabIndex = 1;
			this.tabGeneral.Text = "General";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chkRedirectOutput);
			this.groupBox2.Controls.Add(this.chkRunFromCommandPrompt);
			this.groupBox2.Location = new System.Drawing.Point(12, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(272, 72);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Output";
			// 
			// chkRedirectOutput
			// 
			this.chkRedirectOutput.Location = new System.Drawing.Point(12, 16);
			this.chkRedirectOutput.Name = "chkRedirectOutput";
			this.chkRedirectOutput.Size = new System.Drawing.Size(216, 24);
			this.chkRedirectOutput.TabIndex = 0;
			this.chkRedirectOutput.Text = "Redirect output to Output listbox";
			// 
			// chkRunFromCommandPrompt
			// 
			this.chkRunFromCommandPrompt.Location = new System.Drawing.Point(12, 40);
			this.chkRunFromCommandPrompt.Name = "chkRunFromCommandPrompt";
			this.chkRunFromCommandPrompt.Size = new System.Drawing.Size(248, 24);
			this.chkRunFromCommandPrompt.TabIndex = 1;
			this.chkRunFromCommandPrompt.Text = "Run from Command Prompt";
			// 
			// themedGroupBox1
			// 
			this.themedGroupBox1.Controls.Add(this.chkStartMinimized);
			this.themedGroupBox1.Controls.Add(this.chkMinimizeToTrayOnClose);
			this.themedGroupBox1.Controls.Add(this.chkMinimizeToTray);
			this.themedGroupBox1.Location = new System.Drawing.Point(12, 152);
			this.themedGroupBox1.Name = "themedGroupBox1";
			this.themedGroupBox1.Size = new System.Drawing.Size(272, 88);
			this.themedGroupBox1.TabIndex = 2;
			this.themedGroupBox1.TabStop = false;
			this.themedGroupBox1.Text = "Minimize";
			// 
			// chkStartMinimized
			// 
			this.chkStartMinimized.Enabled = false;
			this.chkStartMinimized.Location = new System.Drawing.Point(12, 64);
			this.chkStartMinimized.Name = "chkStartMinimized";
			this.chkStartMinimized.Size = new System.Drawing.Size(244, 16);
			this.chkStartMinimized.TabIndex = 2;
			this.chkStartMinimized.Text = "Place in the notification area when started";
			// 
			// chkMinimizeToTrayOnClose
			// 
			this.chkMinimizeToTrayOnClose.Location = new System.Drawing.Point(12, 40);
			this.chkMinimizeToTrayOnClose.Name = "chkMinimizeToTrayOnClose";
			this.chkMinimizeToTrayOnClose.Size = new System.Drawing.Size(212, 16);
			this.chkMinimizeToTrayOnClose.TabIndex = 1;
			this.chkMinimizeToTrayOnClose.Text = "Minimize when close button is clicked";
			// 
			// chkMinimizeToTray
			// 
			this.chkMinimizeToTray.Location = new System.Drawing.Point(12, 16);
			this.chkMinimizeToTray.Name = "chkMinimizeToTray";
			this.chkMinimizeToTray.Size = new System.Drawing.Size(168, 16);
			this.chkMinimizeToTray.TabIndex = 0;
			this.chkMinimizeToTray.Text = "Minimize to notification area";
			this.chkMinimizeToTray.CheckedChanged += new System.EventHandler(this.chkMinimizeToTray_CheckedChanged);
			// 
			// themedGroupBox10
			// 
			this.themedGroupBox10.Controls.Add(this.chkPromptToSaveOnCloseIfModified);
			this.themedGroupBox10.Location = new System.Drawing.Point(12, 96);
			this.themedGroupBox10.Name = "themedGroupBox10";
			this.themedGroupBox10.Size = new System.Drawing.Size(272, 44);
			this.themedGroupBox10.TabIndex = 1;
			this.themedGroupBox10.TabStop = false;
			this.themedGroupBox10.Text = "Close snippet";
			// 
			// chkPromptToSaveOnCloseIfModified
			// 
			this.chkPromptToSaveOnCloseIfModified.Location = new System.Drawing.Point(12, 16);
			this.chkPromptToSaveOnCloseIfModified.Name = "chkPromptToSaveOnCloseIfModified";
			this.chkPromptToSaveOnCloseIfModified.Size = new System.Drawing.Size(256, 20);
			this.chkPromptToSaveOnCloseIfModified.TabIndex = 0;
			this.chkPromptToSaveOnCloseIfModified.Text = "Prompt to save if modified";
			// 
			// tabRun
			// 
			this.tabRun.Controls.Add(this.themedGroupBox14);
			this.tabRun.HasHelp = false;
			this.tabRun.HelpAnchor = "";
			this.tabRun.Location = new System.Drawing.Point(4, 22);
			this.tabRun.Name = "tabRun";
			this.tabRun.Size = new System.Drawing.Size(298, 296);
			this.tabRun.TabIndex = 10;
			this.tabRun.Text = "Run";
			// 
			// themedGroupBox14
			// 
			this.themedGroupBox14.Controls.Add(this.lstRuntimes);
			this.themedGroupBox14.Controls.Add(this.chkForceRuntime);
			this.themedGroupBox14.Controls.Add(this.themedLabel7);
			this.themedGroupBox14.Location = new System.Drawing.Point(12, 12);
			this.themedGroupBox14.Name = "themedGroupBox14";
			this.themedGroupBox14.Size = new System.Drawing.Size(272, 136);
			this.themedGroupBox14.TabIndex = 1;
			this.themedGroupBox14.TabStop = false;
			this.themedGroupBox14.Text = "Runtime version";
			// 
			// lstRuntimes
			// 
			this.lstRuntimes.Enabled = false;
			this.lstRuntimes.Location = new System.Drawing.Point(32, 76);
			this.lstRuntimes.Name = "lstRuntimes";
			this.lstRuntimes.Size = new System.Drawing.Size(220, 43);
			this.lstRuntimes.TabIndex = 1;
			// 
			// chkForceRuntime
			// 
			this.chkForceRuntime.Location = new System.Drawing.Point(12, 20);
			this.chkForceRuntime.Name = "chkForceRuntime";
			this.chkForceRuntime.Size = new System.Drawing.Size(232, 20);
			this.chkForceRuntime.TabIndex = 0;
			this.chkForceRuntime.Text = "Force runtime version";
			this.chkForceRuntime.CheckedChanged += new System.EventHandler(this.chkForceRuntime_CheckedChanged);
			// 
			// themedLabel7
			// 
			this.themedLabel7.Location = new System.Drawing.Point(30, 42);
			this.themedLabel7.Name = "themedLabel7";
			this.themedLabel7.Size = new System.Drawing.Size(230, 30);
			this.themedLabel7.TabIndex = 0;
			this.themedLabel7.Text = "Forces a specific runtime to use when executing the snippet.";
			// 
			// tabCompiler
			// 
			this.tabCompiler.Controls.Add(this.themedGroupBox11);
			this.tabCompiler.Controls.Add(this.themedGroupBox12);
			this.tabCompiler.HasHelp = false;
			this.tabCompiler.HelpAnchor = "";
			this.tabCompiler.Location = new System.Drawing.Point(4, 22);
			this.tabCompiler.Name = "tabCompiler";
			this.tabCompiler.Size = new System.Drawing.Size(298, 296);
			this.tabCompiler.TabIndex = 8;
			this.tabCompiler.Text = "Compiler";
			// 
			// themedGroupBox11
			// 
			this.themedGroupBox11.Controls.Add(this.themedLabel6);
			this.themedGroupBox11.Controls.Add(this.chkCreateXmlDocumentation);
			this.themedGroupBox11.Controls.Add(this.chkAllowUnsafeCodeBlocks);
			this.themedGroupBox11.Location = new System.Drawing.Point(12, 12);
			this.themedGroupBox11.Name = "themedGroupBox11";
			this.themedGroupBox11.Size = new System.Drawing.Size(272, 100);
			this.themedGroupBox11.TabIndex = 0;
			this.themedGroupBox11.TabStop = false;
			this.themedGroupBox11.Text = "C#";
			// 
			// themedLabel6
			// 
			this.themedLabel6.Location = new System.Drawing.Point(30, 36);
			this.themedLabel6.Name = "themedLabel6";
			this.themedLabel6.Size = new System.Drawing.Size(226, 24);
			this.themedLabel6.TabIndex = 1;
			this.themedLabel6.Text = "This option only applies when when a Build or Build All is initiated.";
			// 
			// chkCreateXmlDocumentation
			// 
			this.chkCreateXmlDocumentation.Location = new System.Drawing.Point(12, 16);
			this.chkCreateXmlDocumentation.Name = "chkCreateXmlDocumentation";
			this.chkCreateXmlDocumentation.Size = new System.Drawing.Size(160, 20);
			this.chkCreateXmlDocumentation.TabIndex = 0;
			this.chkCreateXmlDocumentation.Text = "Create XML Documentaton";
			// 
			// chkAllowUnsafeCodeBlocks
			// 
			this.chkAllowUnsafeCodeBlocks.Location = new System.Drawing.Point(12, 68);
			this.chkAllowUnsafeCodeBlocks.Name = "chkAllowUnsafeCodeBlocks";
			this.chkAllowUnsafeCodeBlocks.Size = new System.Drawing.Size(160, 20);
			this.chkAllowUnsafeCodeBlocks.TabIndex = 2;
			this.chkAllowUnsafeCodeBlocks.Text = "Allow Unsafe Code Blocks";
			// 
			// themedGroupBox12
			// 
			this.themedGroupBox12.Controls.Add(this.chkOptionExplicit);
			this.themedGroupBox12.Controls.Add(this.chkOptionCompareBinary);
			this.themedGroupBox12.Controls.Add(this.chkOptionStrict);
			this.themedGroupBox12.Location = new System.Drawing.Point(12, 124);
			this.themedGroupBox12.Name = "themedGroupBox12";
			this.themedGroupBox12.Size = new System.Drawing.Size(272, 100);
			this.themedGroupBox12.TabIndex = 1;
			this.themedGroupBox12.TabStop = false;
			this.themedGroupBox12.Text = "VB.NET";
			// 
			// chkOptionExplicit
			// 
			this.chkOptionExplicit.Location = new System.Drawing.Point(12, 20);
			this.chkOptionExplicit.Name = "chkOptionExplicit";
			this.chkOptionExplicit.Size = new System.Drawing.Size(104, 20);
			this.chkOptionExplicit.TabIndex = 0;
			this.chkOptionExplicit.Text = "Option Explicit";
			// 
			// chkOptionCompareBinary
			// 
			this.chkOptionCompareBinary.Location = new System.Drawing.Point(12, 44);
			this.chkOptionCompareBinary.Name = "chkOptionCompareBinary";
			this.chkOptionCompareBinary.Size = new System.Drawing.Size(148, 20);
			this.chkOptionCompareBinary.TabIndex = 1;
			this.chkOptionCompareBinary.Text = "Option Compare Binary";
			// 
			// chkOptionStrict
			// 
			this.chkOptionStrict.Location = new System.Drawing.Point(12, 68);
			this.chkOptionStrict.Name = "chkOptionStrict";
			this.chkOptionStrict.Size = new System.Drawing.Size(88, 20);
			this.chkOptionStrict.TabIndex = 2;
			this.chkOptionStrict.Text = "Option Strict";
			// 
			// tabBuild
			// 
			this.tabBuild.Controls.Add(this.groupBox1);
			this.tabBuild.Controls.Add(this.themedGroupBox5);
			this.tabBuild.HasHelp = false;
			this.tabBuild.HelpAnchor = "";
			this.tabBuild.Location = new System.Drawing.Point(4, 22);
			this.tabBuild.Name = "tabBuild";
			this.tabBuild.Size = new System.Drawing.Size(298, 296);
			this.tabBuild.TabIndex = 3;
			this.tabBuild.Text = "Build";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radCSharp);
			this.groupBox1.Controls.Add(this.radVB);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(272, 52);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Default Compiler";
			// 
			// radCSharp
			// 
			this.radCSharp.FlatStyle = FlatStyle.System;
			this.radCSharp.Location = new System.Drawing.Point(12, 20);
			this.radCSharp.Name = "radCSharp";
			this.radCSharp.Size = new System.Drawing.Size(56, 24);
			this.radCSharp.TabIndex = 0;
			this.radCSharp.Text = "C#";
			// 
			// radVB
			// 
			this.radVB.FlatStyle = FlatStyle.System;
			this.radVB.Location = new System.Drawing.Point(80, 20);
			this.radVB.Name = "radVB";
			this.radVB.Size = new System.Drawing.Size(112, 24);
			this.radVB.TabIndex = 1;
			this.radVB.Text = "Visual Basic.NET";
			// 
			// themedGroupBox5
			// 
			this.themedGroupBox5.Controls.Add(this.chkGenerateDebug);
			this.themedGroupBox5.Controls.Add(this.themedLabel2);
			this.themedGroupBox5.Location = new System.Drawing.Point(12, 76);
			this.themedGroupBox5.Name = "themedGroupBox5";
			this.themedGroupBox5.Size = new System.Drawing.Size(272, 92);
			this.themedGroupBox5.TabIndex = 1;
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
			this.themedLabel2.Location = new System.Drawing.Point(30, 42);
			this.themedLabel2.Name = "themedLabel2";
			this.themedLabel2.Size = new System.Drawing.Size(236, 40);
			this.themedLabel2.TabIndex = 1;
			this.themedLabel2.Text = "Generating symbols will let you break into your snippet\'s code if an exception is" +
				" raised during execution or Debuger.Break() is called.";
			// 
			// tabFiles
			// 
			this.tabFiles.Controls.Add(this.themedGroupBox7);
			this.tabFiles.Controls.Add(this.themedGroupBox13);
			this.tabFiles.HasHelp = false;
			this.tabFiles.HelpAnchor = "";
			this.tabFiles.Location = new System.Drawing.Point(4, 22);
			this.tabFiles.Name = "tabFiles";
			this.tabFiles.Size = new System.Drawing.Size(298, 296);
			this.tabFiles.TabIndex = 9;
			this.tabFiles.Text = "Files";
			// 
			// themedGroupBox7
			// 
			this.themedGroupBox7.Controls.Add(this.cmdTemplatesPathFolderBrowser);
			this.themedGroupBox7.Controls.Add(this.txtTemplatesPath);
			this.themedGroupBox7.Location = new System.Drawing.Point(12, 12);
			this.themedGroupBox7.Name = "themedGroupBox7";
			this.themedGroupBox7.Size = new System.Drawing.Size(272, 56);
			this.themedGroupBox7.TabIndex = 0;
			this.themedGroupBox7.TabStop = false;
			this.themedGroupBox7.Text = "Templates path";
			// 
			// cmdTemplatesPathFolderBrowser
			// 
			this.cmdTemplatesPathFolderBrowser.FlatStyle = FlatStyle.System;
			this.cmdTemplatesPathFolderBrowser.Location = new System.Drawing.Point(236, 20);
			this.cmdTemplatesPathFolderBrowser.Name = "cmdTemplatesPathFolderBrowser";
			this.cmdTemplatesPathFolderBrowser.Size = new System.Drawing.Size(24, 21);
			this.cmdTemplatesPathFolderBrowser.TabIndex = 1;
			this.cmdTemplatesPathFolderBrowser.Text = "...";
			this.cmdTemplatesPathFolderBrowser.Click += new System.EventHandler(this.cmdTemplatesPathFolderBrowser_Click);
			// 
			// txtTemplatesPath
			// 
			this.txtTemplatesPath.Location = new System.Drawing.Point(8, 20);
			this.txtTemplatesPath.Name = "txtTemplatesPath";
			this.txtTemplatesPath.Size = new System.Drawing.Size(228, 21);
			this.txtTemplatesPath.TabIndex = 0;
			this.txtTemplatesPath.Text = "";
			// 
			// themedGroupBox13
			// 
			this.themedGroupBox13.Controls.Add(this.cmdSavedSnippetsPathFolderBrowser);
			this.themedGroupBox13.Controls.Add(this.txtSavedSnippets);
			this.themedGroupBox13.Location = new System.Drawing.Point(12, 80);
			this.themedGroupBox13.Name = "themedGroupBox13";
			this.themedGroupBox13.Size = new System.Drawing.Size(272, 56);
			this.themedGroupBox13.TabIndex = 1;
			this.themedGroupBox13.TabStop = false;
			this.themedGroupBox13.Text = "Saved snippets path";
			// 
			// cmdSavedSnippetsPathFolderBrowser
			// 
			this.cmdSavedSnippetsPathFolderBrowser.FlatStyle = FlatStyle.System;
			this.cmdSavedSnippetsPathFolderBrowser.Location = new System.Drawing.Point(236, 20);
			this.cmdSavedSnippetsPathFolderBrowser.Name = "cmdSavedSnippetsPathFolderBrowser";
			this.cmdSavedSnippetsPathFolderBrowser.Size = new System.Drawing.Size(24, 21);
			this.cmdSavedSnippetsPathFolderBrowser.TabIndex = 1;
			this.cmdSavedSnippetsPathFolderBrowser.Text = "...";
			this.cmdSavedSnippetsPathFolderBrowser.Click += new System.EventHandler(this.cmdSavedSnippetsPathFolderBrowser_Click);
			// 
			// txtSavedSnippets
			// 
			this.txtSavedSnippets.Location = new System.Drawing.Point(8, 20);
			this.txtSavedSnippets.Name = "txtSavedSnippets";
			this.txtSavedSnippets.Size = new System.Drawing.Size(228, 21);
			this.txtSavedSnippets.TabIndex = 0;
			this.txtSavedSnippets.Text = "";
			// 
			// tabFonts
			// 
			this.tabFonts.Controls.Add(this.themedGroupBox2);
			this.tabFonts.Controls.Add(this.themedGroupBox3);
			this.tabFonts.Controls.Add(this.themedGroupBox4);
			this.tabFonts.HasHelp = false;
			this.tabFonts.HelpAnchor = "";
			this.tabFonts.Location = new System.Drawing.Point(4, 22);
			this.tabFonts.Name = "tabFonts";
			this.tabFonts.Size = new System.Drawing.Size(298, 296);
			this.tabFonts.TabIndex = 2;
			this.tabFonts.Text = "Fonts";
			// 
			// themedGroupBox2
			// 
			this.themedGroupBox2.Controls.Add(this.cmbEditorFontName);
			this.themedGroupBox2.Controls.Add(this.txtEditorSample);
			this.themedGroupBox2.Controls.Add(this.cmbEditorFontSize);
			this.themedGroupBox2.Location = new System.Drawing.Point(12, 12);
			this.themedGroupBox2.Name = "themedGroupBox2";
			this.themedGroupBox2.Size = new System.Drawing.Size(272, 84);
			this.themedGroupBox2.TabIndex = 0;
			this.themedGroupBox2.TabStop = false;
			this.themedGroupBox2.Text = "Code editor";
			// 
			// cmbEditorFontName
			// 
			this.cmbEditorFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEditorFontName.Location = new System.Drawing.Point(12, 20);
			this.cmbEditorFontName.Name = "cmbEditorFontName";
			this.cmbEditorFontName.Size = new System.Drawing.Size(188, 21);
			this.cmbEditorFontName.TabIndex = 0;
			this.cmbEditorFontName.SelectedIndexChanged += new System.EventHandler(this.UpdateEditorSample);
			// 
			// txtEditorSample
			// 
			this.txtEditorSample.Location = new System.Drawing.Point(12, 52);
			this.txtEditorSample.Name = "txtEditorSample";
			this.txtEditorSample.Size = new System.Drawing.Size(248, 21);
			this.txtEditorSample.TabIndex = 2;
			this.txtEditorSample.Text = "Sample";
			// 
			// cmbEditorFontSize
			// 
			this.cmbEditorFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEditorFontSize.Location = new System.Drawing.Point(208, 20);
			this.cmbEditorFontSize.Name = "cmbEditorFontSize";
			this.cmbEditorFontSize.Size = new System.Drawing.Size(52, 21);
			this.cmbEditorFontSize.TabIndex = 1;
			this.cmbEditorFontSize.Tag = "";
			this.cmbEditorFontSize.SelectedIndexChanged += new System.EventHandler(this.UpdateEditorSample);
			// 
			// themedGroupBox3
			// 
			this.themedGroupBox3.Controls.Add(this.cmbOutputFontName);
			this.themedGroupBox3.Controls.Add(this.cmbOutputFontSize);
			this.themedGroupBox3.Controls.Add(this.txtOutputSample);
			this.themedGroupBox3.Location = new System.Drawing.Point(12, 108);
			this.themedGroupBox3.Name = "themedGroupBox3";
			this.themedGroupBox3.Size = new System.Drawing.Size(272, 84);
			this.themedGroupBox3.TabIndex = 1;
			this.themedGroupBox3.TabStop = false;
			this.themedGroupBox3.Text = "Output window";
			// 
			// cmbOutputFontName
			// 
			this.cmbOutputFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOutputFontName.Location = new System.Drawing.Point(12, 20);
			this.cmbOutputFontName.Name = "cmbOutputFontName";
			this.cmbOutputFontName.Size = new System.Drawing.Size(188, 21);
			this.cmbOutputFontName.TabIndex = 0;
			this.cmbOutputFontName.SelectedIndexChanged += new System.EventHandler(this.UpdateOutputSample);
			// 
			// cmbOutputFontSize
			// 
			this.cmbOutputFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOutputFontSize.Location = new System.Drawing.Point(208, 20);
			this.cmbOutputFontSize.Name = "cmbOutputFontSize";
			this.cmbOutputFontSize.Size = new System.Drawing.Size(52, 21);
			this.cmbOutputFontSize.TabIndex = 1;
			this.cmbOutputFontSize.Tag = "";
			this.cmbOutputFontSize.SelectedIndexChanged += new System.EventHandler(this.UpdateOutputSample);
			// 
			// txtOutputSample
			// 
			this.txtOutputSample.Location = new System.Drawing.Point(12, 52);
			this.txtOutputSample.Name = "txtOutputSample";
			this.txtOutputSample.Size = new System.Drawing.Size(248, 21);
			this.txtOutputSample.TabIndex = 2;
			this.txtOutputSample.Text = "Sample";
			// 
			// themedGroupBox4
			// 
			this.themedGroupBox4.Controls.Add(this.cmbErrorFontSize);
			this.themedGroupBox4.Controls.Add(this.cmbErrorFontName);
			this.themedGroupBox4.Controls.Add(this.txtErrorSample);
			this.themedGroupBox4.Location = new System.Drawing.Point(12, 204);
			this.themedGroupBox4.Name = "themedGroupBox4";
			this.themedGroupBox4.Size = new System.Drawing.Size(272, 84);
			this.themedGroupBox4.TabIndex = 2;
			this.themedGroupBox4.TabStop = false;
			this.themedGroupBox4.Text = "Error window";
			// 
			// cmbErrorFontSize
			// 
			this.cmbErrorFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbErrorFontSize.Location = new System.Drawing.Point(208, 20);
			this.cmbErrorFontSize.Name = "cmbErrorFontSize";
			this.cmbErrorFontSize.Size = new System.Drawing.Size(52, 21);
			this.cmbErrorFontSize.TabIndex = 1;
			this.cmbErrorFontSize.Tag = "";
			this.cmbErrorFontSize.SelectedIndexChanged += new System.EventHandler(this.UpdateErrorSample);
			// 
			// cmbErrorFontName
			// 
			this.cmbErrorFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbErrorFontName.Location = new System.Drawing.Point(12, 20);
			this.cmbErrorFontName.Name = "cmbErrorFontName";
			this.cmbErrorFontName.Size = new System.Drawing.Size(188, 21);
			this.cmbErrorFontName.TabIndex = 0;
			this.cmbErrorFontName.SelectedIndexChanged += new System.EventHandler(this.UpdateErrorSample);
			// 
			// txtErrorSample
			// 
			this.txtErrorSample.Location = new System.Drawing.Point(12, 52);
			this.txtErrorSample.Name = "txtErrorSample";
			this.txtErrorSample.Size = new System.Drawing.Size(248, 21);
			this.txtErrorSample.TabIndex = 2;
			this.txtErrorSample.Text = "Sample";
			// 
			// tabWeb
			// 
			this.tabWeb.Controls.Add(this.groupBox3);
			this.tabWeb.Controls.Add(this.themedGroupBox6);
			this.tabWeb.HasHelp = false;
			this.tabWeb.HelpAnchor = "";
			this.tabWeb.Location = new System.Drawing.Point(4, 22);
			this.tabWeb.Name = "tabWeb";
			this.tabWeb.Size = new System.Drawing.Size(298, 296);
			this.tabWeb.TabIndex = 7;
			this.tabWeb.Text = "Web";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lblDownloadCassini);
			this.groupBox3.Controls.Add(this.cmdWebRoot);
			this.groupBox3.Controls.Add(this.txtWebRoot);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Location = new System.Drawing.Point(12, 12);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(272, 84);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Web root";
			// 
			// lblDownloadCassini
			// 
			this.lblDownloadCassini.FlatStyle = FlatStyle.System;
			this.lblDownloadCassini.LinkArea = new System.Windows.Forms.LinkArea(33, 4);
			this.lblDownloadCassini.Location = new System.Drawing.Point(12, 60);
			this.lblDownloadCassini.Name = "lblDownloadCassini";
			this.lblDownloadCassini.Size = new System.Drawing.Size(256, 16);
			this.lblDownloadCassini.TabIndex = 3;
			this.lblDownloadCassini.TabStop = true;
			this.lblDownloadCassini.Text = "(Download a free .NET web server here.)";
			// 
			// cmdWebRoot
			// 
			this.cmdWebRoot.FlatStyle = FlatStyle.System;
			this.cmdWebRoot.Location = new System.Drawing.Point(240, 36);
			this.cmdWebRoot.Name = "cmdWebRoot";
			this.cmdWebRoot.Size = new System.Drawing.Size(24, 21);
			this.cmdWebRoot.TabIndex = 2;
			this.cmdWebRoot.Text = "...";
			this.cmdWebRoot.Click += new System.EventHandler(this.cmdWebRoot_Click);
			// 
			// txtWebRoot
			// 
			this.txtWebRoot.Location = new System.Drawing.Point(12, 36);
			this.txtWebRoot.Name = "txtWebRoot";
			this.txtWebRoot.Size = new System.Drawing.Size(228, 21);
			this.txtWebRoot.TabIndex = 1;
			this.txtWebRoot.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(12, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(248, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "Enter the folder where aspx pages will be run:";
			// 
			// themedGroupBox6
			// 
			this.themedGroupBox6.Controls.Add(this.txtWebUrl);
			this.themedGroupBox6.Controls.Add(this.themedLabel1);
			this.themedGroupBox6.Location = new System.Drawing.Point(12, 108);
			this.themedGroupBox6.Name = "themedGroupBox6";
			this.themedGroupBox6.Size = new System.Drawing.Size(272, 68);
			this.themedGroupBox6.TabIndex = 1;
			this.themedGroupBox6.TabStop = false;
			this.themedGroupBox6.Text = "Web URL";
			// 
			// txtWebUrl
			// 
			this.txtWebUrl.Location = new System.Drawing.Point(12, 36);
			this.txtWebUrl.Name = "txtWebUrl";
			this.txtWebUrl.Size = new System.Drawing.Size(252, 21);
			this.txtWebUrl.TabIndex = 1;
			this.txtWebUrl.Text = "";
			// 
			// themedLabel1
			// 
			this.themedLabel1.Location = new System.Drawing.Point(12, 16);
			this.themedLabel1.Name = "themedLabel1";
			this.themedLabel1.Size = new System.Drawing.Size(204, 16);
			this.themedLabel1.TabIndex = 0;
			this.themedLabel1.Text = "Enter the URL to the web root:";
			// 
			// tabEditor
			// 
			this.tabEditor.Controls.Add(this.groupBox4);
			this.tabEditor.Controls.Add(this.groupBox5);
			this.tabEditor.HasHelp = false;
			this.tabEditor.HelpAnchor = "";
			this.tabEditor.Location = new System.Drawing.Point(4, 22);
			this.tabEditor.Name = "tabEditor";
			this.tabEditor.Size = new System.Drawing.Size(298, 296);
			this.tabEditor.TabIndex = 4;
			this.tabEditor.Text = "Editor";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.chkShowLineNumbers);
			this.groupBox4.Controls.Add(this.chkEnableFolding);
			this.groupBox4.Controls.Add(this.chkEnableBraceMatching);
			this.groupBox4.Controls.Add(this.chkShowWhiteSpace);
			this.groupBox4.Controls.Add(this.chkInsertSpacesForTabs);
			this.groupBox4.Location = new System.Drawing.Point(12, 12);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(272, 148);
			this.groupBox4.TabIndex = 0;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Editor";
			// 
			// chkShowLineNumbers
			// 
			this.chkShowLineNumbers.Location = new System.Drawing.Point(12, 20);
			this.chkShowLineNumbers.Name = "chkShowLineNumbers";
			this.chkShowLineNumbers.Size = new System.Drawing.Size(120, 20);
			this.chkShowLineNumbers.TabIndex = 0;
			this.chkShowLineNumbers.Text = "Show line numbers";
			// 
			// chkEnableFolding
			// 
			this.chkEnableFolding.Location = new System.Drawing.Point(12, 44);
			this.chkEnableFolding.Name = "chkEnableFolding";
			this.chkEnableFolding.Size = new System.Drawing.Size(104, 20);
			this.chkEnableFolding.TabIndex = 1;
			this.chkEnableFolding.Text = "Enable outlining";
			// 
			// chkEnableBraceMatching
			// 
			this.chkEnableBraceMatching.Location = new System.Drawing.Point(12, 68);
			this.chkEnableBraceMatching.Name = "chkEnableBraceMatching";
			this.chkEnableBraceMatching.Size = new System.Drawing.Size(176, 20);
			this.chkEnableBraceMatching.TabIndex = 2;
			this.chkEnableBraceMatching.Text = "Enable brace/paren matching";
			// 
			// chkShowWhiteSpace
			// 
			this.chkShowWhiteSpace.Location = new System.Drawing.Point(12, 92);
			this.chkShowWhiteSpace.Name = "chkShowWhiteSpace";
			this.chkShowWhiteSpace.Size = new System.Drawing.Size(116, 20);
			this.chkShowWhiteSpace.TabIndex = 3;
			this.chkShowWhiteSpace.Text = "Show white space";
			// 
			// chkInsertSpacesForTabs
			// 
			this.chkInsertSpacesForTabs.Location = new System.Drawing.Point(12, 116);
			this.chkInsertSpacesForTabs.Name = "chkInsertSpacesForTabs";
			this.chkInsertSpacesForTabs.Size = new System.Drawing.Size(140, 20);
			this.chkInsertSpacesForTabs.TabIndex = 4;
			this.chkInsertSpacesForTabs.Text = "Insert spaces for tabs";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.chkAsteriskOnTab);
			this.groupBox5.Controls.Add(this.chkShowPathOnTab);
			this.groupBox5.Controls.Add(this.chkDisplayMultipleTabRows);
			this.groupBox5.Location = new System.Drawing.Point(12, 172);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(272, 100);
			this.groupBox5.TabIndex = 1;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Tabs";
			// 
			// chkAsteriskOnTab
			// 
			this.chkAsteriskOnTab.Location = new System.Drawing.Point(12, 68);
			this.chkAsteriskOnTab.Name = "chkAsteriskOnTab";
			this.chkAsteriskOnTab.Size = new System.Drawing.Size(252, 20);
			this.chkAsteriskOnTab.TabIndex = 2;
			this.chkAsteriskOnTab.Text = "Display asterisk on tab when content changes";
			// 
			// chkShowPathOnTab
			// 
			this.chkShowPathOnTab.Location = new System.Drawing.Point(12, 20);
			this.chkShowPathOnTab.Name = "chkShowPathOnTab";
			this.chkShowPathOnTab.Size = new System.Drawing.Size(132, 20);
			this.chkShowPathOnTab.TabIndex = 0;
			this.chkShowPathOnTab.Text = "Show file path on tab";
			// 
			// chkDisplayMultipleTabRows
			// 
			this.chkDisplayMultipleTabRows.Location = new System.Drawing.Point(12, 44);
			this.chkDisplayMultipleTabRows.Name = "chkDisplayMultipleTabRows";
			this.chkDisplayMultipleTabRows.Size = new System.Drawing.Size(132, 20);
			this.chkDisplayMultipleTabRows.TabIndex = 1;
			this.chkDisplayMultipleTabRows.Text = "Display multiple rows";
			// 
			// tabIntellisense
			// 
			this.tabIntellisense.Controls.Add(this.themedGroupBox9);
			this.tabIntellisense.Controls.Add(this.themedGroupBox8);
			this.tabIntellisense.Controls.Add(this.grpMethodInformation);
			this.tabIntellisense.HasHelp = true;
			this.tabIntellisense.HelpAnchor = "IntelliSense";
			this.tabIntellisense.Location = new System.Drawing.Point(4, 22);
			this.tabIntellisense.Name = "tabIntellisense";
			this.tabIntellisense.Size = new System.Drawing.Size(298, 296);
			this.tabIntellisense.TabIndex = 5;
			this.tabIntellisense.Text = "IntelliSense";
			// 
			// themedGroupBox9
			// 
			this.themedGroupBox9.Controls.Add(this.themedLabel4);
			this.themedGroupBox9.Controls.Add(this.chkMethodSignature);
			this.themedGroupBox9.Location = new System.Drawing.Point(12, 112);
			this.themedGroupBox9.Name = "themedGroupBox9";
			this.themedGroupBox9.Size = new System.Drawing.Size(272, 72);
			this.themedGroupBox9.TabIndex = 1;
			this.themedGroupBox9.TabStop = false;
			this.themedGroupBox9.Text = "Method signature";
			// 
			// themedLabel4
			// 
			this.themedLabel4.Location = new System.Drawing.Point(30, 36);
			this.themedLabel4.Name = "themedLabel4";
			this.themedLabel4.Size = new System.Drawing.Size(232, 28);
			this.themedLabel4.TabIndex = 1;
			this.themedLabel4.Text = "When enabled, method signatures for known types will be displayed as tooltips.";
			// 
			// chkMethodSignature
			// 
			this.chkMethodSignature.Location = new System.Drawing.Point(12, 16);
			this.chkMethodSignature.Name = "chkMethodSignature";
			this.chkMethodSignature.Size = new System.Drawing.Size(232, 20);
			this.chkMethodSignature.TabIndex = 0;
			this.chkMethodSignature.Text = "Enable method signature tooltips";
			this.chkMethodSignature.CheckedChanged += new System.EventHandler(this.chkMethodSignature_CheckedChanged);
			// 
			// themedGroupBox8
			// 
			this.themedGroupBox8.Controls.Add(this.themedLabel3);
			this.themedGroupBox8.Controls.Add(this.chkMemberCompletion);
			this.themedGroupBox8.Location = new System.Drawing.Point(12, 12);
			this.themedGroupBox8.Name = "themedGroupBox8";
			this.themedGroupBox8.Size = new System.Drawing.Size(272, 88);
			this.themedGroupBox8.TabIndex = 0;
			this.themedGroupBox8.TabStop = false;
			this.themedGroupBox8.Text = "Member completion";
			// 
			// themedLabel3
			// 
			this.themedLabel3.Location = new System.Drawing.Point(30, 36);
			this.themedLabel3.Name = "themedLabel3";
			this.themedLabel3.Size = new System.Drawing.Size(228, 40);
			this.themedLabel3.TabIndex = 1;
			this.themedLabel3.Text = "Member completion shows the public static methods, fields and properties for type" +
				"s in loaded assemblies.";
			// 
			// chkMemberCompletion
			// 
			this.chkMemberCompletion.Location = new System.Drawing.Point(12, 16);
			this.chkMemberCompletion.Name = "chkMemberCompletion";
			this.chkMemberCompletion.Size = new System.Drawing.Size(232, 20);
			this.chkMemberCompletion.TabIndex = 0;
			this.chkMemberCompletion.Text = "Enable member completion";
			// 
			// grpMethodInformation
			// 
			this.grpMethodInformation.Controls.Add(this.themedLabel5);
			this.grpMethodInformation.Controls.Add(this.chkMethodInformation);
			this.grpMethodInformation.Enabled = false;
			this.grpMethodInformation.Location = new System.Drawing.Point(12, 196);
			this.grpMethodInformation.Name = "grpMethodInformation";
			this.grpMethodInformation.Size = new System.Drawing.Size(272, 88);
			this.grpMethodInformation.TabIndex = 2;
			this.grpMethodInformation.TabStop = false;
			this.grpMethodInformation.Text = "Method information";
			// 
			// themedLabel5
			// 
			this.themedLabel5.Location = new System.Drawing.Point(30, 36);
			this.themedLabel5.Name = "themedLabel5";
			this.themedLabel5.Size = new System.Drawing.Size(228, 40);
			this.themedLabel5.TabIndex = 1;
			this.themedLabel5.Text = "This displays the method and parameter descriptions.  Enabling will cause a lot o" +
				"f memory to be used and longer load time.";
			// 
			// chkMethodInformation
			// 
			this.chkMethodInformation.Location = new System.Drawing.Point(12, 16);
			this.chkMethodInformation.Name = "chkMethodInformation";
			this.chkMethodInformation.Size = new System.Drawing.Size(232, 20);
			this.chkMethodInformation.TabIndex = 0;
			this.chkMethodInformation.Text = "Show method information on tooltips";
			// 
			// cmdHelp
			// 
			this.cmdHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.cmdHelp.Enabled = false;
			this.cmdHelp.FlatStyle = FlatStyle.System;
			this.cmdHelp.Location = new System.Drawing.Point(8, 346);
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.TabIndex = 3;
			this.cmdHelp.Text = "Help";
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
			// 
			// tabAutoUpdate
			// 
			this.tabAutoUpdate.Controls.Add(this.themedGroupBox15);
			this.tabAutoUpdate.Location = new System.Drawing.Point(4, 22);
			this.tabAutoUpdate.Name = "tabAutoUpdate";
			this.tabAutoUpdate.Size = new System.Drawing.Size(298, 296);
			this.tabAutoUpdate.TabIndex = 11;
			this.tabAutoUpdate.Text = "Auto Update";
			// 
			// themedGroupBox15
			// 
			this.themedGroupBox15.Controls.Add(this.themedLabel8);
			this.themedGroupBox15.Controls.Add(this.chkCheckForNewVersion);
			this.themedGroupBox15.Location = new System.Drawing.Point(12, 12);
			this.themedGroupBox15.Name = "themedGroupBox15";
			this.themedGroupBox15.Size = new System.Drawing.Size(272, 88);
			this.themedGroupBox15.TabIndex = 1;
			this.themedGroupBox15.TabStop = false;
			this.themedGroupBox15.Text = "Check for new verson";
			// 
			// themedLabel8
			// 
			this.themedLabel8.Location = new System.Drawing.Point(30, 36);
			this.themedLabel8.Name = "themedLabel8";
			this.themedLabel8.Size = new System.Drawing.Size(228, 40);
			this.themedLabel8.TabIndex = 1;
			this.themedLabel8.Text = "When enabled, Snippet Compiler automatically checks for a newer version once per " +
				"day.";
			// 
			// chkCheckForNewVersion
			// 
			this.chkCheckForNewVersion.Location = new System.Drawing.Point(12, 16);
			this.chkCheckForNewVersion.Name = "chkCheckForNewVersion";
			this.chkCheckForNewVersion.Size = new System.Drawing.Size(232, 20);
			this.chkCheckForNewVersion.TabIndex = 0;
			this.chkCheckForNewVersion.Text = "Automatically check for new version";
			// 
			// OptionsForm
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(322, 380);
			this.ControlBox = false;
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdHelp);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "OptionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.Load += new System.EventHandler(this.OptionsForm_Load);
			this.tabControl.ResumeLayout(false);
			this.tabGeneral.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.themedGroupBox1.ResumeLayout(false);
			this.themedGroupBox10.ResumeLayout(false);
			this.tabRun.ResumeLayout(false);
			this.themedGroupBox14.ResumeLayout(false);
			this.tabCompiler.ResumeLayout(false);
			this.themedGroupBox11.ResumeLayout(false);
			this.themedGroupBox12.ResumeLayout(false);
			this.tabBuild.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.themedGroupBox5.ResumeLayout(false);
			this.tabFiles.ResumeLayout(false);
			this.themedGroupBox7.ResumeLayout(false);
			this.themedGroupBox13.ResumeLayout(false);
			this.tabFonts.ResumeLayout(false);
			this.themedGroupBox2.ResumeLayout(false);
			this.themedGroupBox3.ResumeLayout(false);
			this.themedGroupBox4.ResumeLayout(false);
			this.tabWeb.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.themedGroupBox6.ResumeLayout(false);
			this.tabEditor.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.tabIntellisense.ResumeLayout(false);
			this.themedGroupBox9.ResumeLayout(false);
			this.themedGroupBox8.ResumeLayout(false);
			this.grpMethodInformation.ResumeLayout(false);
			this.tabAutoUpdate.ResumeLayout(false);
			this.themedGroupBox15.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdCodeEditorFont_Click(object sender, System.EventArgs e)
		{
			fontDialog.ShowDialog();
		}

		/// <summary>
		/// The cast holds because all ten pages added to tabControl are OptionsTabPage. Of the
		/// pages that set HasHelp, only IntelliSense sets it true. cmdHelp starts disabled to match
		/// the first page, General.
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OptionsTabPage selectedPage = (OptionsTabPage) this.tabControl.SelectedTab;
			this.cmdHelp.Enabled = selectedPage.HasHelp;
		}

		/// <summary>
		/// Passes the selected page's anchor to Util.StartHelp, for example "IntelliSense" for that
		/// tab.
		/// </summary>
		private void cmdHelp_Click(object sender, System.EventArgs e)
		{
			OptionsTabPage selectedPage = (OptionsTabPage) this.tabControl.SelectedTab;

			Util.StartHelp(selectedPage.HelpAnchor);
		}

		/// <summary>
		/// Unchecking also clears the start-minimized box, so a hidden start cannot be saved while
		/// minimizing to the notification area is off.
		/// </summary>
		private void chkMinimizeToTray_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkStartMinimized.Enabled = this.chkMinimizeToTray.Checked;

			if (! this.chkMinimizeToTray.Checked)
			{
				this.chkStartMinimized.Checked = false;
			}
		}

		/// <summary>
		/// Only toggles whether the list can be used. Its selection is kept either way, and OK
		/// stores it even when forcing is off.
		/// </summary>
		private void chkForceRuntime_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lstRuntimes.Enabled = this.chkForceRuntime.Checked;
		}
	}
}
