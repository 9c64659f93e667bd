/*
 * Hosts a multi-tab code editor that compiles C# or VB snippets through CodeDom and then runs the
 * program or copies an ASP.NET build to a web root. The constructor builds the command bars and
 * then fills the New and Open menus from the templates and saved-snippets folders. Clicks are
 * dispatched by matching each button's Text, so captions and switch labels must stay in step.
 * CompileAndRun writes tabs to files, compiles them, maps errors back to tabs and starts the
 * program. Menu enablement follows the set of open tabs through SetDocumentMenus, and only the
 * selected tab's editor events are wired.
 */
using System;
using System.IO;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.Diagnostics;
using Reflector.UserInterface;
using Microsoft.CSharp;
using Microsoft.VisualBasic;
using qualenex.SnippetCompiler.IntelliSense;
using System.Drawing;
using System.Text;

namespace qualenex.SnippetCompiler
{
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set in the constructor before InitializeComponent, so the live form is reachable from
		/// other classes while it is still being built; a second MainForm would replace it.
		/// </summary>
		public static MainForm Instance;

		/// <summary>
		/// Set only by File &gt; Exit; OnClosing reads it so that the form really closes instead of
		/// minimising when MinimizeToTrayOnClose is on.
		/// </summary>
		private bool _exitRequested = false;
		private Settings _settings = Settings.Instance;
		/// <summary>
		/// Suggested name in the Save Project dialog. SaveProject and OpenProject store just the
		/// file name, while ImportVSProject stores the project's full path with the extension
		/// changed.
		/// </summary>
		private string _currentProjectName = "Snippet Compiler Project.scproj";
		private CommandBarManager _commandBarManager = new CommandBarManager();
		private CommandBar _menuBar = new CommandBar(CommandBarStyle.Menu);
		private CommandBar _toolBar = new CommandBar(CommandBarStyle.ToolBar);
		private CommandBarMenu _fileMenu, _editMenu, _debugMenu, _buildMenu, _viewMenu;
		/// <summary>
		/// Cleared after the one-time setup in OnActivated, so the default template loads on the
		/// first activation only, not each time the window regains focus.
		/// </summary>
		private bool _firstActivation = true;
		/// <summary>
		/// Program started by the last run without output redirection; KillProcess ends it, and
		/// Kill Process is enabled only while it is being watched.
		/// </summary>
		private Process _runningProcess;
		/// <summary>
		/// Tab whose editor events are currently attached; tabControl_SelectedIndexChanged detaches
		/// from it before attaching to the new selection.
		/// </summary>
		private CodeTabPage _lastTabPage;
		private FindForm _findForm;

		#region Construction/Destruction
		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			AutoUpdateManager.CheckForNewVersion();
			Instance = this;
			InitializeComponent();
			Upgrader.Upgrade();

			// Must run before the two menu builders below, which look up the New and Open submenus
			// inside _fileMenu by caption.
			CreateCommandBar();
			CreateTemplateMenuItems();
			CreateOpenMenuItems();
			SetFontInfo();
			SyntaxHighlightingUtil.Initialize();

			// Compared before the stored version is overwritten two steps later, so the note shows
			// once, on the first run whose saved version is below 1.9; the next run sees the
			// current product version.
			if ( _settings.MostRecentVersion < new Version(1, 9) )
				Util.ShowInfoMessageBox("Hello", "Snippet Compiler has a lot of options, most of which are turned off by default.  Please take a moment to review the options to ensure it will be as useful as possible.  Enjoy!");

			_settings.MostRecentVersion = new Version(System.Windows.Forms.Application.ProductVersion);

			if ( !this.DesignMode )
				notifyIcon.Icon = this.Icon;

			AssemblyManager.LoadReferences();
			saveFileDialog.InitialDirectory = _settings.TemplatesPath;

			tabControl.Multiline = _settings.MultiRowTabs;

			if ( _settings.ShowMethodInformation )
				IntelliSenseUtil.LoadMethodInformation();
			IntelliSenseUtil.LoadTypeCache(false);

			// Created before any tab exists because SetDocumentMenus hides it whenever the last
			// tab closes.
			_findForm = new FindForm(this.tabControl);
			_findForm.Owner = this;
			// Both font events share one handler that reapplies the output and error-list fonts
			// together.
			_settings.ErrorFontChanged += new EventHandler(FontChanged);
			_settings.OutputFontChanged += new EventHandler(FontChanged);

			_settings.MultiRowTabsChanged += new EventHandler(Settings_MultiRowTabsChanged);
			_settings.MinimizeToTrayChanged += new EventHandler(Settings_MinimizeToTrayChanged);

			this.Size = _settings.FormSize;
			notifyIcon.Visible = _settings.MinimizeToTray;
			this.pnlOutput.Height = _settings.OutputPanelHeight;
			// Starting minimised also hides the taskbar button; OnActivated turns ShowInTaskbar
			// back on when the window is activated.
			if ( _settings.StartMinimized )
			{
				this.ShowInTaskbar = false;
				this.WindowState = FormWindowState.Minimized;
			}
			// do this last to ensure it's drawn "full size"
			SetOutputVisibility(this.pnlOutput.Visible = _settings.ShowErrorsOutput);
		}

		#region UI helpers
		/// <summary>
		/// Shortcuts go to the command bar manager only when no tab is selected or the selected tab
		/// is not handling keystrokes itself; otherwise the editor sees keys such as Ctrl+C before
		/// the menus can claim them. A message the manager handles returns true and skips normal
		/// processing.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if ( this.tabControl.SelectedTab == null || !this.tabControl.SelectedTab.HandlingKeystrokes )
				if ( _commandBarManager.PreProcessMessage(ref msg) )
					return true;
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Buttons such as Save, Cut and Undo are created once and added to both the tool bar and a
		/// menu, so one handler and shortcut serve both places. Captions, ampersands included, are
		/// the keys the click handlers and SetDocumentMenus match, so a renamed caption must be
		/// renamed in those switches and FindItem calls too.
		/// </summary>
		private void CreateCommandBar()
		{
			CommandBarMenu newMenu = new CommandBarMenu("&New");
			newMenu.Image = Images.New;
			CommandBarMenu openMenu = new CommandBarMenu("&Open");
			openMenu.Image = Images.Open;
			// Save goes straight to mnuSave_Click, while Save All is routed through
			// FileMenuItems_Click by its caption.
			CommandBarButton saveButton = new CommandBarButton(Images.Save, "&Save", new EventHandler(mnuSave_Click), Keys.Control | Keys.S);
			CommandBarButton saveAllButton = new CommandBarButton(Images.SaveAll, "Save A&ll",
				new EventHandler(this.FileMenuItems_Click), Keys.Control | Keys.Shift | Keys.S);
			_toolBar.Items.Add(newMenu);
			_toolBar.Items.Add(openMenu);
			_toolBar.Items.Add(saveButton);
			_toolBar.Items.Add(saveAllButton);
			_toolBar.Items.AddSeparator();
			CommandBarButton cutButton = new CommandBarButton(Images.Cut, "Cu&t", new EventHandler(this.EditMenuItems_Click), Keys.Control | Keys.X);
			CommandBarItem copyButton = new CommandBarButton(Images.Copy, "&Copy", new EventHandler(this.EditMenuItems_Click),
				Keys.Control | Keys.C);
			CommandBarItem pasteButton = new CommandBarButton(Images.Paste, "&Paste", new EventHandler(this.EditMenuItems_Click), Keys.Control | Keys.V);
			CommandBarItem deleteButton = new CommandBarButton(Images.Delete, "&Delete", new EventHandler(this.EditMenuItems_Click),
				Keys.Delete);
			_toolBar.Items.Add(cutButton);
			_toolBar.Items.Add(copyButton);
			_toolBar.Items.Add(pasteButton);
			_toolBar.Items.Add(deleteButton);
			_toolBar.Items.AddSeparator();
			CommandBarButton undoButton = new CommandBarButton(Images.Undo, "&Undo", new EventHandler(this.EditMenuItems_Click), Keys.Control | Keys.Z);
			CommandBarButton redoButton = new CommandBarButton(Images.Redo, "&Redo", new EventHandler(this.EditMenuItems_Click), Keys.Control | Keys.Y);
			_toolBar.Items.Add(undoButton);
			_toolBar.Items.Add(redoButton);
			_toolBar.Items.AddSeparator();

			// The File, Edit, View, Build and Debug menus are kept in fields because later code
			// enables items and finds submenus in them by caption.
			_fileMenu = _menuBar.Items.AddMenu("&File");
			CommandBarButton closeButton = new CommandBarButton("&Close", new EventHandler(mnuClose_Click), Keys.Control | Keys.F4);
			_fileMenu.Items.Add(newMenu);
			_fileMenu.Items.Add(openMenu);
			_fileMenu.Items.Add(closeButton);
			_fileMenu.Items.AddSeparator();
			_fileMenu.Items.Add(saveButton);
			_fileMenu.Items.AddButton("Save &As...", new EventHandler(this.FileMenuItems_Click));
			_fileMenu.Items.Add(saveAllButton);
			_fileMenu.Items.AddSeparator();
			_fileMenu.Items.AddButton("Close A&ll", new EventHandler(this.FileMenuItems_Click));
			_fileMenu.Items.AddSeparator();
			CommandBarMenu projectMenu = _fileMenu.Items.AddMenu("Pro&ject");
			projectMenu.Items.AddButton("Open P&roject...", new EventHandler(this.FileMenuItems_Click));
			projectMenu.Items.AddButton("Save Pro&ject...", new EventHandler(this.FileMenuItems_Click));
			_fileMenu.Items.AddSeparator();
			_fileMenu.Items.AddButton("&Import VS.NET Project...", new EventHandler(this.FileMenuItems_Click));
			CommandBarMenu exportMenu = _fileMenu.Items.AddMenu("Expo&rt");
			exportMenu.Items.AddButton("&HTML File...", new EventHandler(this.FileMenuItems_Click));
			exportMenu.Items.AddButton("HTML to &Clipboard", new EventHandler(this.FileMenuItems_Click));
			exportMenu.Items.AddButton("&RTF File...", new EventHandler(this.FileMenuItems_Click));
			_fileMenu.Items.AddSeparator();
			_fileMenu.Items.AddButton(Images.Print, "&Print...", new EventHandler(this.FileMenuItems_Click), Keys.Control | Keys.P);
			_fileMenu.Items.AddButton(Images.Preview, "Print Pre&view...", new EventHandler(this.FileMenuItems_Click));
			_fileMenu.Items.AddSeparator();
			_fileMenu.Items.AddButton("E&xit", new EventHandler(mnuExit_Click));

			_editMenu = _menuBar.Items.AddMenu("&Edit");
			_editMenu.Items.Add(undoButton);
			_editMenu.Items.Add(redoButton);
			_editMenu.Items.AddSeparator();
			_editMenu.Items.Add(cutButton);
			_editMenu.Items.Add(copyButton);
			_editMenu.Items.Add(pasteButton);
			_editMenu.Items.Add(deleteButton);
			_editMenu.Items.AddSeparator();
			_editMenu.Items.AddButton("Select &All", new EventHandler(this.EditMenuItems_Click), Keys.Control | Keys.A);
			_editMenu.Items.AddSeparator();
			CommandBarMenu findReplaceMenu = _editMenu.Items.AddMenu("&Find and Replace");
			CommandBarButton findButton = findReplaceMenu.Items.AddButton(Images.Search, "&Find...", new EventHandler(this.EditMenuItems_Click), Keys.Control | Keys.F);
			CommandBarButton findNextButton = findReplaceMenu.Items.AddButton(Images.ReSearch, "Find &Next", new EventHandler(this.EditMenuItems_Click), Keys.F3);
			findReplaceMenu.Items.AddButton("&Replace", new EventHandler(this.EditMenuItems_Click), Keys.Control | Keys.H);
			findReplaceMenu.Items.AddButton("&Incremental Search", new EventHandler(this.EditMenuItems_Click), Keys.Control | Keys.I);
			CommandBarMenu advancedMenu = _editMenu.Items.AddMenu("Ad&vanced");
			advancedMenu.Items.AddButton("Make &Uppercase", new EventHandler(this.EditMenuItems_Click), Keys.Control | Keys.Shift | Keys.U);
			advancedMenu.Items.AddButton("Make &Lowercase", new EventHandler(this.EditMenuItems_Click), Keys.Control | Keys.U);



			_viewMenu = (CommandBarMenu)_menuBar.Items.AddMenu("&View");
#pragma warning disable 618
			// Its checked state is set by SetOutputVisibility, which keeps it in step with the
			// output panel.
			CommandBarCheckBox showOutputButton = _viewMenu.Items.AddCheckBox(Images.Details, "Show &Errors/Output");
#pragma warning restore 618
			// Clicking toggles the panel through ViewMenuItems_Click.
			showOutputButton.Click += new EventHandler(ViewMenuItems_Click);

			_buildMenu = (CommandBarMenu)_menuBar.Items.AddMenu("&Build");
			_buildMenu.Items.AddButton("&Current", new EventHandler(this.BuildMenuItems_Click), Keys.Control | Keys.Shift | Keys.B);
			_buildMenu.Items.AddButton("&All", new EventHandler(this.BuildMenuItems_Click));
			_buildMenu.Items.AddButton("C&urrent To File...", new EventHandler(this.BuildMenuItems_Click));
			_buildMenu.Items.AddButton("A&ll To File...", new EventHandler(this.BuildMenuItems_Click));

			_debugMenu = (CommandBarMenu)_menuBar.Items.AddMenu("&Debug");
			CommandBarButton startButton = _debugMenu.Items.AddButton(Images.Start, "&Start", new EventHandler(this.DebugMenuItems_Click), Keys.F5);
			CommandBarButton startAllButton = _debugMenu.Items.AddButton(Images.StartAll, "Start &All", new EventHandler(this.DebugMenuItems_Click), Keys.Control | Keys.F5);
			_debugMenu.Items.AddButton("Start as &WinForm", new EventHandler(this.DebugMenuItems_Click), Keys.F6);
			_debugMenu.Items.AddButton("Start All as W&inForm", new EventHandler(this.DebugMenuItems_Click), Keys.Control | Keys.F6);
			_debugMenu.Items.AddSeparator();
			CommandBarButton killButton = _debugMenu.Items.AddButton(Images.KillProcess, "Kill Process", new EventHandler(this.DebugMenuItems_Click));

			CommandBarMenu toolsMenu = _menuBar.Items.AddMenu("&Tools");
			toolsMenu.Items.AddButton("&References...", new EventHandler(this.ToolsMenuItems_Click));
			toolsMenu.Items.AddSeparator();
			toolsMenu.Items.AddButton(Images.OrganizeTemplates, "Or&ganize Templates...", new EventHandler(this.ToolsMenuItems_Click));
			toolsMenu.Items.AddButton("Re&fresh Templates Menu", new EventHandler(this.ToolsMenuItems_Click));
			toolsMenu.Items.AddSeparator();
			toolsMenu.Items.AddButton(Images.Options, "&Options...", new EventHandler(this.ToolsMenuItems_Click));

			CommandBarMenu helpMenu = _menuBar.Items.AddMenu("&Help");
			helpMenu.Items.AddButton("&Help...", new EventHandler(this.HelpMenuItems_Click), Keys.F1);
			helpMenu.Items.AddButton(Images.Mail, "Your &Feedback...", new EventHandler(this.HelpMenuItems_Click));
			helpMenu.Items.AddButton(Images.Internet, "&Web site...", new EventHandler(this.HelpMenuItems_Click));
			helpMenu.Items.AddSeparator();
			helpMenu.Items.AddButton("&About Snippet Compiler...", new EventHandler(this.HelpMenuItems_Click));

			// Find, Find Next, the output toggle and the run and kill buttons join the tool bar
			// only here, after the menus that create them.
			_toolBar.Items.Add(findButton);
			_toolBar.Items.Add(findNextButton);
			_toolBar.Items.AddSeparator();
			_toolBar.Items.Add(showOutputButton);
			_toolBar.Items.AddSeparator();
			_toolBar.Items.Add(startButton);
			_toolBar.Items.Add(startAllButton);
			_toolBar.Items.AddSeparator();
			_toolBar.Items.Add(killButton);

			// The menu bar is added first, so CommandBars[0] in SetDocumentMenus refers to it.
			_commandBarManager.CommandBars.Add(_menuBar);
			_commandBarManager.CommandBars.Add(_toolBar);
			this.Controls.Add(_commandBarManager);
		}

		/// <summary>
		/// "&amp;Default" comes from the New submenu built by CreateTemplateMenuItems. Print and
		/// export act on the selected tab; SetDocumentMenus disables these items while no tab is
		/// open.
		/// </summary>
		private void FileMenuItems_Click(object sender, EventArgs e)
		{


			switch ( ((CommandBarButton)sender).Text )
			{
				case "&Default":
					LoadDefault();
					break;
				case "&Save":
					Save(tabControl.SelectedTab);
					break;
				case "Save &As...":
					SaveAs(this.tabControl.SelectedTab);
					break;
				case "Save A&ll":
					SaveAll();
					break;
				case "Save Pro&ject...":
					SaveProject();
					break;
				case "Open P&roject...":
					OpenProject();
					break;
				case "Close A&ll":
					CloseAll();
					break;
				case "&Print...":
					tabControl.SelectedTab.TextBox.Print();
					break;
				case "Print Pre&view...":
					tabControl.SelectedTab.TextBox.PrintPreview();
					break;
				case "&Import VS.NET Project...":
					ImportVSProject();
					break;
				case "&RTF File...":
					ExportRtf();
					break;
				case "&HTML File...":
					ExportHtml();
					break;
				case "HTML to &Clipboard":
					ExportHtmlToClipboard();
					break;
			}
		}

		/// <summary>
		/// All edit commands act on the selected tab's text box. Find and Replace copy the current
		/// selection into the shared find form first, so selecting a word and pressing Ctrl+F
		/// searches for it; Find Next reuses whatever the form already holds.
		/// </summary>
		private void EditMenuItems_Click(object sender, EventArgs e)
		{
			switch ( ((CommandBarButton)sender).Text )
			{
				case "Cu&t":
					this.tabControl.SelectedTab.TextBox.Cut();
					break;
				case "&Copy":
					this.tabControl.SelectedTab.TextBox.Copy();
					break;
				case "&Paste":
					this.tabControl.SelectedTab.TextBox.Paste();
					break;
				case "&Delete":
					this.tabControl.SelectedTab.TextBox.Delete(this.tabControl.SelectedTab.TextBox.SelectionLocationRange);
					break;
				case "&Undo":
					this.tabControl.SelectedTab.TextBox.Undo();
					break;
				case "&Redo":
					this.tabControl.SelectedTab.TextBox.Redo();
					break;
				case "Select &All":
					this.tabControl.SelectedTab.TextBox.SelectAll();
					break;
				case "Parameter Inf&o":
					Util.ShowErrorMessageBox("not yet implemented");
					break;
				case "&Incremental Search":
					this.tabControl.SelectedTab.TextBox.Focus();
					this.tabControl.SelectedTab.TextBox.IncrementalSearch();
					break;
				case "&Replace":
					_findForm.ShowReplace();
					if ( this.tabControl.SelectedTab.TextBox.HasSelection )
						_findForm.FindWhatText = this.tabControl.SelectedTab.TextBox.SelectedText;
					_findForm.Show();
					break;
				case "&Find...":
					_findForm.HideReplace();
					if ( this.tabControl.SelectedTab.TextBox.HasSelection )
						_findForm.FindWhatText = this.tabControl.SelectedTab.TextBox.SelectedText;
					_findForm.Show();
					break;
				case "Find &Next":
					_findForm.Find();
					break;

				case "Make &Lowercase":
					this.tabControl.SelectedTab.TextBox.MakeLowerCase();
					break;
				case "Make &Uppercase":
					this.tabControl.SelectedTab.TextBox.MakeUpperCase();
					break;
			}
		}

		/// <summary>
		/// Start and Start All build a console exe unless the selected tab is ASP.NET, which sends
		/// CompileAndRun down its web path; the WinForm variants force a /target:winexe build. The
		/// first argument chooses every tab over the selected one.
		/// </summary>
		private void DebugMenuItems_Click(object sender, EventArgs e)
		{
			CommandBarButton cbb = (CommandBarButton)sender;
			switch ( cbb.Text )
			{
				case "&Start":
					CompileAndRun(false, null, this.tabControl.SelectedTab.FileType == CompilerType.ASPNET ? CompileType.ASPNET : CompileType.ConsoleExe, true);
					break;
				case "Start &All":
					CompileAndRun(true, null, this.tabControl.SelectedTab.FileType == CompilerType.ASPNET ? CompileType.ASPNET : CompileType.ConsoleExe, true);
					break;
				case "Start as &WinForm":
					CompileAndRun(false, null, CompileType.WinFormsExe, true);
					break;
				case "Start All as W&inForm":
					CompileAndRun(true, null, CompileType.WinFormsExe, true);
					break;
				case "Kill Process":
					KillProcess();
					break;
				case "Create Namespace Cache":
					break;
				case "Throw Unhandled Exception":
					throw new Exception("Dummy exception");
			}
		}

		/// <summary>
		/// Options and References open as modal dialogs; Organize Templates hands the templates
		/// folder to the shell, and Refresh Templates Menu rebuilds the New submenu from disk.
		/// </summary>
		private void ToolsMenuItems_Click(object sender, EventArgs e)
		{
			switch ( ((CommandBarButton)sender).Text )
			{
				case "&Options...":
					new OptionsForm().ShowDialog();
					break;
				case "&References...":
					new ReferencesForm().ShowDialog();
					break;
				case "Or&ganize Templates...":
					System.Diagnostics.Process.Start(this._settings.TemplatesPath);
					break;
				case "Re&fresh Templates Menu":
					CreateTemplateMenuItems();
					break;
			}
		}

		/// <summary>
		/// Feedback and Web site are handed to the shell, which opens the registered mail client or
		/// browser.
		/// </summary>
		private void HelpMenuItems_Click(object sender, EventArgs e)
		{
			switch ( ((CommandBarButton)sender).Text )
			{
				case "&Help...":
					Util.StartHelp();
					break;
				case "Your &Feedback...":
					System.Diagnostics.Process.Start("mailto:author@vendor.example?subject=Snippet Compiler feedback");
					break;
				case "&Web site...":
					System.Diagnostics.Process.Start("http://www.vendor.example/dotnet/");
					break;
				case "&About Snippet Compiler...":
					new AboutForm().ShowDialog();
					break;
			}
		}

		/// <summary>
		/// Build items compile without running. Current and All write a console exe to a temp file
		/// name; the To File variants ask for a path, where filter 1 keeps console exe, 2 selects
		/// WinForms exe and 3 selects DLL. Cancelling the dialog returns without compiling.
		/// </summary>
		private void BuildMenuItems_Click(object sender, EventArgs e)
		{
			CommandBarButton button = (CommandBarButton)sender;
			string filename = "";
			CompileType compileType = CompileType.ConsoleExe;
			bool allFiles = false;

			switch ( button.Text )
			{
				case "&All":
				case "&Current":
					allFiles = button.Text == "&All";
					// GetTempFileName creates an empty .tmp file and returns its path, which
					// becomes the compiler's output file.
					filename = Path.GetTempFileName();
					break;
				case "A&ll To File...":
				case "C&urrent To File...":
					allFiles = button.Text == "A&ll To File...";
					SaveFileDialog file = new SaveFileDialog();
					file.Filter = "Console EXE (*.exe)|*.exe|WinForms EXE (*.exe)|*.exe|Dynamic Link Library (*.dll)|*.dll";
					file.Title = "Build";
					file.FileName = Path.GetFileNameWithoutExtension(this.tabControl.SelectedTab.Filename);
					if ( file.ShowDialog() == DialogResult.OK )
					{
						filename = file.FileName;
						switch ( file.FilterIndex )
						{
							case 2:
								compileType = CompileType.WinFormsExe;
								break;
							case 3:
								compileType = CompileType.Dll;
								break;
						}
					}
					else return;
					break;
			}
			CompileAndRun(allFiles, filename, compileType, false);
		}

		private void ViewMenuItems_Click(object sender, EventArgs e)
		{
			SetOutputVisibility(!this.pnlOutput.Visible);
		}

		/// <summary>
		/// The ampersand is stripped, so "E&amp;xit" compares as "Exit". Exit goes through the
		/// normal close path, including the minimise-on-close check in OnClosing.
		/// </summary>
		private void NotificationAreaContextMenu_Click(object sender, EventArgs e)
		{
			switch ( ((MenuItem)sender).Text.Replace("&", "") )
			{
				case "Open":
					ShowForm();
					break;
				case "Exit":
					this.Close();
					break;
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Builds new Font objects from the names and sizes in settings; FontChanged calls it again
		/// when either font setting changes.
		/// </summary>
		private void
			SetFontInfo()
		{
			this.txtOutput.Font = new Font(_settings.OutputFontName, _settings.OutputFontSize);
			this.lvErrors.Font = new Font(_settings.ErrorFontName, _settings.ErrorFontSize);
		}

		/// <summary>
		/// Opens a new selected tab, picks its language from the extension, then fills it from
		/// disk. The extension is lower-cased first, so "Demo.CS" is C#; anything other than .cs,
		/// .vb or .aspx, such as .txt, takes the default compiler from settings.
		/// </summary>
		private void LoadFile(string filename, bool isTemplate)
		{
			var tabPage = CreateAndAddNewCodeTabPage();
			tabPage.IsTemplate = isTemplate;
			tabPage.Text = new FileInfo(filename).Name;

			switch ( Path.GetExtension(filename).ToLower() )
			{
				case ".cs":
					tabPage.FileType = CompilerType.CSharp;
					break;
				case ".vb":
					tabPage.FileType = CompilerType.VB;
					break;
				case ".aspx":
					tabPage.FileType = CompilerType.ASPNET;
					break;
				default:
					tabPage.FileType = this._settings.DefaultCompiler;
					break;
			}


			StreamReader sr = null;
			try
			{
				FileInfo file = new FileInfo(filename);
				sr = new StreamReader(file.FullName);
				tabPage.TextBox.Text = sr.ReadToEnd();
				// Undo history is cleared and Modified reset, so the loaded text can't be undone
				// and closing the tab at once doesn't ask to save.
				tabPage.TextBox.ClearUndo();
				tabPage.TextBox.Modified = false;
				tabPage.TextBox.DocumentStart();
				tabPage.Filename = filename;
				tabPage.TextBox.Focus();
			}
			catch ( Exception exc )
			{
				Util.ShowErrorMessageBox("The following error occurred while loading the file '{0}':\n\n{1}", filename, exc.Message);
				// On a read failure the new tab is removed again so no empty tab is left;
				// SetDocumentMenus below still runs.
				this.tabControl.TabPages.Remove(tabPage);
			}
			finally
			{
				if ( sr != null )
					sr.Close();
			}

			this.SetDocumentMenus();
		}

		/// <summary>
		/// The tab is added and selected before ConnectTextBox because ConnectTextBox updates the
		/// line and column panels from tabControl.SelectedTab.
		/// </summary>
		private CodeTabPage CreateAndAddNewCodeTabPage()
		{
			var tabPage = new CodeTabPage();
			this.tabControl.TabPages.Add(tabPage);
			this.tabControl.SelectedTab = tabPage;
			this.ConnectTextBox(tabPage);
			return tabPage;
		}

		/// <summary>
		/// Document commands are enabled only while at least one tab is open; with none, the row
		/// and column panels are cleared and the find form hidden. For an ASP.NET tab the
		/// single-snippet build and WinForm start items are then disabled.
		/// </summary>
		private void SetDocumentMenus()
		{
			bool enabled = this.tabControl.TabPages.Count > 0;

			_fileMenu.Items.FindItem("&Close").IsEnabled = enabled;
			_fileMenu.Items.FindItem("&Save").IsEnabled = enabled;
			_fileMenu.Items.FindItem("Save &As...").IsEnabled = enabled;
			_fileMenu.Items.FindItem("Save A&ll").IsEnabled = enabled;
			((CommandBarMenu)_fileMenu.Items.FindItem("Pro&ject")).Items.FindItem("Save Pro&ject...").IsEnabled = enabled;
			_fileMenu.Items.FindItem("Close A&ll").IsEnabled = enabled;
			_fileMenu.Items.FindItem("&Print...").IsEnabled = enabled;
			_fileMenu.Items.FindItem("Print Pre&view...").IsEnabled = enabled;
			_fileMenu.Items.FindItem("Expo&rt").IsEnabled = enabled;

			this._editMenu.IsEnabled = enabled;

			this._buildMenu.IsEnabled = enabled;

			_debugMenu.Items.FindItem("&Start").IsEnabled = enabled;
			_debugMenu.Items.FindItem("Start &All").IsEnabled = enabled;
			_debugMenu.Items.FindItem("Start as &WinForm").IsEnabled = enabled;
			_debugMenu.Items.FindItem("Start All as W&inForm").IsEnabled = enabled;

			if ( !enabled )
			{
				// Panels 1 and 2 are pnlRow and pnlCol, in the order InitializeComponent adds
				// them.
				statusBar1.Panels[1].Text = "";
				statusBar1.Panels[2].Text = "";
			}

			if ( !enabled )
				this._findForm.Visible = false;

			var tabPage = this.tabControl.SelectedTab;
			if ( tabPage != null )
			{
				bool isAspNet = tabPage.FileType == CompilerType.ASPNET;

				// CommandBars[0] is the menu bar because CreateCommandBar adds it first.
				CommandBarMenu buildMenu = ((CommandBarMenu)_commandBarManager.CommandBars[0].Items.FindItem("&Build"));
				buildMenu.Items.FindItem("&Current").IsEnabled = !isAspNet;
				buildMenu.Items.FindItem("C&urrent To File...").IsEnabled = !isAspNet;

				CommandBarMenu debugMenu = ((CommandBarMenu)_commandBarManager.CommandBars[0].Items.FindItem("&Debug"));
				debugMenu.Items.FindItem("Start as &WinForm").IsEnabled = !isAspNet;
				debugMenu.Items.FindItem("Start All as W&inForm").IsEnabled = !isAspNet;
			}
			SetDocumentStateMenus();
		}

		/// <summary>
		/// Mirrors the selected editor's CanUndo, CanRedo and CanPaste into the Edit menu;
		/// DocumentStateChangedHandler calls it whenever one of those changes in the connected
		/// editor.
		/// </summary>
		private void SetDocumentStateMenus()
		{
			if ( this.tabControl.SelectedTab != null )
			{
				var tabPage = this.tabControl.SelectedTab;

				_editMenu.Items.FindItem("&Undo").IsEnabled = tabPage.TextBox.CanUndo;
				_editMenu.Items.FindItem("&Redo").IsEnabled = tabPage.TextBox.CanRedo;
				_editMenu.Items.FindItem("&Paste").IsEnabled = tabPage.TextBox.CanPaste;
			}
		}

		private void DocumentStateChangedHandler(object sender, EventArgs e)
		{
			SetDocumentStateMenus();
		}

		/// <summary>
		/// Runs on every activation, but the _firstActivation block runs once, after the form is
		/// shown, loading the default template and trimming the output tabs.
		/// </summary>
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			if ( !this.ShowInTaskbar )
				this.ShowInTaskbar = true;

			if ( _firstActivation )
			{
				LoadDefault();
				// The output control starts with three pages: placeholder tabPage3, Errors and
				// Output. Removing index 0 leaves Errors at 0 and Output at 1, which CompileAndRun
				// relies on when it selects TabPages[1] to show program output.
				tabOutput.TabPages.RemoveAt(0);
				this.ResizeErrorTextColumnInListView();
				// Nothing has been started yet, so Kill Process starts disabled.
				_debugMenu.Items.FindItem("Kill Process").IsEnabled = false;
				_firstActivation = false;
			}
		}

		/// <summary>
		/// Loops until the templates folder exists, reopening the options dialog on its Files page
		/// after each error box. It then rebuilds the New submenu: Default with Ctrl+N, a
		/// separator, and the folder tree marked as templates.
		/// </summary>
		private void CreateTemplateMenuItems()
		{
			while ( !System.IO.Directory.Exists(_settings.TemplatesPath) )
			{
				MessageBox.Show("Can't load templates since the Templates folder does not exist.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				OptionsForm form = new OptionsForm();
				form.StartPosition = FormStartPosition.CenterParent;
				form.SetPage("Files");
				form.ShowDialog();
			}

			CommandBarMenu newMenu = (CommandBarMenu)_fileMenu.Items.FindItem("&New");
			newMenu.Items.Clear();
			CommandBarButton b = new CommandBarButton(Images.New, "&Default", new EventHandler(FileMenuItems_Click), Keys.Control | Keys.N);
			newMenu.Items.Add(b);
			newMenu.Items.AddSeparator();
			CreateOpenMenuItems(newMenu, new DirectoryInfo(this._settings.TemplatesPath), true);
		}
		/// <summary>
		/// Same pattern for the saved-snippets folder, rebuilding the Open submenu with File...
		/// first; SaveAs calls it after a successful save so the new file appears.
		/// </summary>
		private void CreateOpenMenuItems()
		{
			while ( !System.IO.Directory.Exists(_settings.SavedSnippetsPath) )
			{
				MessageBox.Show("Can't create the saved snippets menu since the Saved Snippets folder does not exist.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				OptionsForm form = new OptionsForm();
				form.StartPosition = FormStartPosition.CenterParent;
				form.SetPage("Files");
				form.ShowDialog();
			}
			CommandBarMenu openMenu = (CommandBarMenu)_fileMenu.Items.FindItem("&Open");
			openMenu.Items.Clear();
			openMenu.Items.Add(new CommandBarButton(Images.Open, "File...", new EventHandler(this.mnuOpen_Click), Keys.Control | Keys.O));
			openMenu.Items.AddSeparator();
			CreateOpenMenuItems(openMenu, new DirectoryInfo(_settings.SavedSnippetsPath), false);
		}

		/// <summary>
		/// Walks a folder depth first: each subfolder becomes a submenu filled by a recursive call,
		/// listed before the current folder's files. Each file becomes a button whose Tag holds the
		/// full path and whose IsTemplate flag tells LoadFile how later saves treat it.
		/// </summary>
		private void CreateOpenMenuItems(CommandBarMenu parentMenu, DirectoryInfo dirInfo, bool isTemplate)
		{
			DirectoryInfo[] dirs = dirInfo.GetDirectories();
			foreach ( DirectoryInfo dir in dirs )
			{
				CommandBarMenu dirMenu = parentMenu.Items.AddMenu(Images.Open, dir.Name);
				dirMenu.Image = Images.Folder;
				CreateOpenMenuItems(dirMenu, dir, isTemplate);
			}

			FileInfo[] files = dirInfo.GetFiles();
			foreach ( FileInfo file in files )
			{
				CommandBarButton cbb = new CommandBarButton(file.Name);
				cbb.Click += new EventHandler(this.TemplateMenuItem_Click);
				cbb.Image = Images.New;
				cbb.Tag = file.FullName;
				cbb.IsTemplate = isTemplate;
				parentMenu.Items.Add(cbb);
			}
		}

		/// <summary>
		/// Loads Default.cs from the templates folder when the default compiler is C#, otherwise
		/// Default.vb. It opens as a template, so Save asks for a new name instead of overwriting
		/// it.
		/// </summary>
		private void LoadDefault()
		{
			this.LoadFile(Path.Combine(_settings.TemplatesPath, "Default." + (this._settings.DefaultCompiler == CompilerType.CSharp ? "cs" : "vb")), true);
		}

		/// <summary>
		/// Tag holds the file's full path, set when the menu was built.
		/// </summary>
		private void TemplateMenuItem_Click(object sender, EventArgs e)
		{
			CommandBarButton cbb = (CommandBarButton)sender;
			LoadFile(cbb.Tag.ToString(), cbb.IsTemplate);
		}

		/// <summary>
		/// Creates an empty tab and sets its language from the menu item's caption; any other
		/// caption leaves the tab's default file type.
		/// </summary>
		private void BlankTemplateMenuItem_Click(object sender, EventArgs e)
		{
			var tabPage = this.CreateAndAddNewCodeTabPage();
			MenuItem item = (MenuItem)sender;
			tabPage.SetTabText();

			switch ( item.Text )
			{
				case "Blank C#":
					tabPage.FileType = CompilerType.CSharp;
					break;
				case "Blank VB":
					tabPage.FileType = CompilerType.VB;
					break;
				case "Blank ASPX":
					tabPage.FileType = CompilerType.ASPNET;
					break;
			}
			SetDocumentMenus();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Image 0 marks errors and image 1 warnings in the error list.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel pnlText;
		private System.Windows.Forms.StatusBarPanel pnlCol;
		private System.Windows.Forms.StatusBarPanel pnlRow;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.ContextMenu notificationAreaContextMenu;
		private System.Windows.Forms.MenuItem mnuNotifyClose;
		private System.Windows.Forms.MenuItem mnuNotifyOpen;
		private System.Windows.Forms.ContextMenu errorsContextMenu;
		private System.Windows.Forms.MenuItem mnuCopyError;
		private CodeTabPageContextMenu mnuTabContextMenu;
		private System.Windows.Forms.MenuItem mnuContextSave;
		private System.Windows.Forms.MenuItem mnuContextSaveAs;
		private System.Windows.Forms.MenuItem mnuContextExit;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		/// <summary>
		/// Columns are Description, Line, Column and Snippet; lvErrors_MouseUp parses sub-items 1
		/// and 2 as line and column.
		/// </summary>
		private System.Windows.Forms.ListView lvErrors;
		private System.Windows.Forms.Panel pnlMain;
		private CodeTabControl tabControl;
		private System.Windows.Forms.Panel pnlOutput;
		private System.Windows.Forms.TabControl tabOutput;
		private qualenex.Windows.Forms.Themed.ThemedTabPage tabPage1;
		private qualenex.Windows.Forms.Themed.ThemedTabPage tabPage2;
		private System.Windows.Forms.TextBox txtOutput;
		private System.Windows.Forms.NotifyIcon notifyIcon;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.pnlText = new System.Windows.Forms.StatusBarPanel();
			this.pnlRow = new System.Windows.Forms.StatusBarPanel();
			this.pnlCol = new System.Windows.Forms.StatusBarPanel();
			this.lvErrors = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.tabControl = new CodeTabControl();
			this.mnuTabContextMenu = new CodeTabPageContextMenu();
			this.mnuContextSave = new System.Windows.Forms.MenuItem();
			this.mnuContextSaveAs = new System.Windows.Forms.MenuItem();
			this.mnuContextExit = new System.Windows.Forms.MenuItem();
			this.pnlOutput = new System.Windows.Forms.Panel();
			this.tabOutput = new System.Windows.Forms.TabControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.tabPage1 = new qualenex.Windows.Forms.Themed.ThemedTabPage();
			this.tabPage2 = new qualenex.Windows.Forms.Themed.ThemedTabPage();
			this.txtOutput = new System.Windows.Forms.TextBox();
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.notificationAreaContextMenu = new System.Windows.Forms.ContextMenu();
			this.mnuNotifyOpen = new System.Windows.Forms.MenuItem();
			this.mnuNotifyClose = new System.Windows.Forms.MenuItem();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.errorsContextMenu = new System.Windows.Forms.ContextMenu();
			this.mnuCopyError = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.pnlText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlRow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlCol)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.pnlOutput.SuspendLayout();
			this.tabOutput.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			//
			// statusBar1
			//
			this.statusBar1.Location = new System.Drawing.Point(0, 422);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
				this.pnlText,
				this.pnlRow,
				this.pnlCol});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(539, 23);
			this.statusBar1.TabIndex = 2;
			//
			// pnlText
			//
			this.pnlText.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.pnlText.Width = 403;
			//
			// pnlRow
			//
			this.pnlRow.Width = 60;
			//
			// pnlCol
			//
			this.pnlCol.Width = 60;
			//
			// lvErrors
			//
			this.lvErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4});
			this.lvErrors.FullRowSelect = true;
			this.lvErrors.HideSelection = false;
			this.lvErrors.LargeImageList = this.imageList1;
			this.lvErrors.Location = new System.Drawing.Point(8, 8);
			this.lvErrors.Name = "lvErrors";
			this.lvErrors.Size = new System.Drawing.Size(499, 116);
			this.lvErrors.SmallImageList = this.imageList1;
			this.lvErrors.TabIndex = 0;
			this.lvErrors.View = System.Windows.Forms.View.Details;
			this.lvErrors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvErrors_MouseUp);
			//
			// columnHeader1
			//
			this.columnHeader1.Text = "Description";
			this.columnHeader1.Width = 335;
			//
			// columnHeader2
			//
			this.columnHeader2.Text = "Line";
			this.columnHeader2.Width = 50;
			//
			// columnHeader3
			//
			this.columnHeader3.Text = "Column";
			this.columnHeader3.Width = 50;
			//
			// columnHeader4
			//
			this.columnHeader4.Text = "Snippet";
			//
			// imageList1
			//
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			//
			// splitter1
			//
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 245);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(539, 5);
			this.splitter1.TabIndex = 7;
			this.splitter1.TabStop = false;
			//
			// pnlMain
			//
			this.pnlMain.Controls.Add(this.tabControl);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(539, 245);
			this.pnlMain.TabIndex = 8;
			//
			// tabControl
			//
			this.tabControl.AllowDrop = true;
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.ContextMenu = this.mnuTabContextMenu;
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Multiline = true;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.SelectedTab = null;
			this.tabControl.Size = new System.Drawing.Size(523, 233);
			this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
			this.tabControl.TabIndex = 0;
			this.tabControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseDown);
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			//
			// mnuTabContextMenu
			//
			this.mnuTabContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuContextSave,
				this.mnuContextSaveAs,
				this.mnuContextExit});
			//
			// mnuContextSave
			//
			this.mnuContextSave.Index = 0;
			this.mnuContextSave.Text = "&Save";
			this.mnuContextSave.Click += new System.EventHandler(this.ContextMenuHandler);
			//
			// mnuContextSaveAs
			//
			this.mnuContextSaveAs.Index = 1;
			this.mnuContextSaveAs.Text = "Save &As...";
			this.mnuContextSaveAs.Click += new System.EventHandler(this.ContextMenuHandler);
			//
			// mnuContextExit
			//
			this.mnuContextExit.Index = 2;
			this.mnuContextExit.Text = "&Close";
			this.mnuContextExit.Click += new System.EventHandler(this.ContextMenuHandler);
			//
			// pnlOutput
			//
			this.pnlOutput.Controls.Add(this.tabOutput);
			this.pnlOutput.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlOutput.Location = new System.Drawing.Point(0, 250);
			this.pnlOutput.Name = "pnlOutput";
			this.pnlOutput.Size = new System.Drawing.Size(539, 172);
			this.pnlOutput.TabIndex = 8;
			//
			// tabOutput
			//
			this.tabOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabOutput.Controls.Add(this.tabPage3);
			this.tabOutput.Controls.Add(this.tabPage1);
			this.tabOutput.Controls.Add(this.tabPage2);
			this.tabOutput.Location = new System.Drawing.Point(8, 4);
			this.tabOutput.Name = "tabOutput";
			this.tabOutput.SelectedIndex = 0;
			this.tabOutput.Size = new System.Drawing.Size(523, 160);
			this.tabOutput.TabIndex = 0;
			//
			// tabPage3
			//
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(515, 134);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "DummyTabFor>96DPI";
			//
			// tabPage1
			//
			this.tabPage1.Controls.Add(this.lvErrors);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(515, 134);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Errors";
			//
			// tabPage2
			//
			this.tabPage2.Controls.Add(this.txtOutput);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(515, 134);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Output";
			//
			// txtOutput
			//
			this.txtOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtOutput.Location = new System.Drawing.Point(8, 8);
			this.txtOutput.Multiline = true;
			this.txtOutput.Name = "txtOutput";
			this.txtOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtOutput.Size = new System.Drawing.Size(499, 116);
			this.txtOutput.TabIndex = 0;
			this.txtOutput.Text = "";
			this.txtOutput.WordWrap = false;
			//
			// notifyIcon
			//
			this.notifyIcon.ContextMenu = this.notificationAreaContextMenu;
			this.notifyIcon.Text = "Snippet Compiler";
			this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
			//
			// notificationAreaContextMenu
			//
			this.notificationAreaContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuNotifyOpen,
				this.mnuNotifyClose});
			//
			// mnuNotifyOpen
			//
			this.mnuNotifyOpen.DefaultItem = true;
			this.mnuNotifyOpen.Index = 0;
			this.mnuNotifyOpen.Text = "&Open";
			this.mnuNotifyOpen.Click += new System.EventHandler(this.NotificationAreaContextMenu_Click);
			//
			// mnuNotifyClose
			//
			this.mnuNotifyClose.Index = 1;
			this.mnuNotifyClose.Text = "E&xit";
			this.mnuNotifyClose.Click += new System.EventHandler(this.NotificationAreaContextMenu_Click);
			//
			// saveFileDialog
			//
			this.saveFileDialog.Filter = "C# Files (*.cs)|*.cs|VB.NET Files (*.vb)|*.vb|ASP.NET Files (*.aspx)|*.aspx";
			this.saveFileDialog.Title = "Save File";
			//
			// openFileDialog
			//
			this.openFileDialog.Filter = "C# Files (*.cs)|*.cs|VB.NET Files (*.vb)|*.vb|ASP.NET Files (*.aspx)|*.aspx|All Valid Files|*.aspx;*.cs;*.vb";
			this.openFileDialog.Multiselect = true;
			this.openFileDialog.Title = "Open File";
			//
			// errorsContextMenu
			//
			this.errorsContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuCopyError});
			this.errorsContextMenu.Popup += new System.EventHandler(this.errorsContextMenu_Popup);
			//
			// mnuCopyError
			//
			this.mnuCopyError.Index = 0;
			this.mnuCopyError.Text = "Copy";
			//
			// MainForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(539, 445);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlOutput);
			this.Controls.Add(this.statusBar1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.Text = "Snippet Compiler";
			this.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
			((System.ComponentModel.ISupportInitialize)(this.pnlText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlRow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlCol)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlOutput.ResumeLayout(false);
			this.tabOutput.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Compiles the selected tab or every tab and optionally runs the result. It clears old
		/// error marks on all tabs, and for allFiles requires all non-ASP.NET tabs to share one
		/// language. A single ASP.NET snippet goes straight to the web runner. Otherwise it picks a
		/// provider, sets options from settings, writes tabs to a compile folder, compiles and
		/// lists diagnostics, stopping on errors or when run is false.
		/// </summary>
		private void CompileAndRun(bool allFiles, string outputFilename, CompileType compileType, bool run)
		{
			var currentTab = this.tabControl.SelectedTab;

			foreach ( CodeTabPage tab in this.tabControl.TabPages )
			{
				tab.ClearErrors();
			}

			if ( allFiles )
			{
				// ext takes the first non-ASP.NET tab's language as text. For tabs C#, ASPX, VB,
				// ext becomes "CSharp", the ASPX tab is skipped and the VB tab mismatches, so a
				// box listing every tab's type appears and nothing compiles.
				string ext = "";
				// all the files need to be the same ext
				foreach ( CodeTabPage tab in this.tabControl.TabPages )
				{
					if ( tab.FileType != CompilerType.ASPNET )
					{
						if ( ext == "" )
						{
							ext = Convert.ToString(tab.FileType);
							continue;
						}
						else if ( ext != Convert.ToString(tab.FileType) )
						{
							string allext = "";
							foreach ( CodeTabPage tab2 in this.tabControl.TabPages )
								allext += String.Format("{0}: {1}\n", tab2.Text, tab2.FileType);
							Util.ShowErrorMessageBox("When you Start All, all non-aspx snippets must be of the same type (ie. C# or VB).  The snippets and their types follow:\n\n{0}", allext);
							return;
						}
					}
				}
			}

			// Only a single-tab ASP.NET run ends here; an all-files run that includes ASP.NET tabs
			// still compiles the code snippets below.
			if ( compileType == CompileType.ASPNET && !allFiles )
			{
				CompilerUtil.RunWebPages(this.tabControl);
				return;
			}

			this.lvErrors.Items.Clear();
			this.txtOutput.Text = "";

			string tempPath = System.IO.Path.GetTempPath();

			string outputFile = outputFilename;
			// Without an explicit path the output is output.exe, or output.dll for DLL and ASP.NET
			// builds, inside a folder from CompilerUtil.
			if ( outputFile == null )
			{
				outputFile = "output." + ((compileType == CompileType.Dll || compileType == CompileType.ASPNET) ? "dll" : "exe");
				outputFile = Path.Combine(CompilerUtil.GetNewCompileFolder(), outputFile);
			}

			CodeDomProvider compiler = null;
			CompilerType type = CompilerType.VB;
			// When the selected tab is ASP.NET in an all-files run, the language comes from the
			// first tab that isn't, so an ASPX page plus C# snippets compiles as C#; if every tab
			// is ASP.NET, type stays VB.
			if ( allFiles && currentTab.FileType == CompilerType.ASPNET )
			{
				// At run all, we can be smarter about detecting the type of the other snippets
				foreach ( CodeTabPage tab in this.tabControl.TabPages )
				{
					if ( tab.FileType != CompilerType.ASPNET )
					{
						type = tab.FileType;
						break;
					}
				}
			}
			else
				type = currentTab.FileType;

			// Only C# and VB produce a provider. Type is never ASP.NET here, because the
			// single-snippet build menus are disabled for an ASP.NET tab.
			switch ( type )
			{
				case CompilerType.CSharp:
					compiler = new Microsoft.CSharp.CSharpCodeProvider();
					break;
				case CompilerType.VB:
					compiler = new Microsoft.VisualBasic.VBCodeProvider();
					break;
			}

			ICodeCompiler cc = compiler.CreateCompiler();
			// A null assembly list means only the references added next; the second argument is
			// the output path.
			System.CodeDom.Compiler.CompilerParameters options = new System.CodeDom.Compiler.CompilerParameters(null, outputFile);

			options.ReferencedAssemblies.AddRange(_settings.References);
			options.WarningLevel = 4;
			// DLL and ASP.NET builds produce a library; only the two exe types set
			// GenerateExecutable.
			options.GenerateExecutable = compileType == CompileType.ConsoleExe || compileType == CompileType.WinFormsExe ? true : false;
			options.GenerateInMemory = false;
			// The WinForms target is assigned, and later options append with +=; otherwise
			// CompilerOptions starts null, which string concatenation treats as empty, so "
			// /unsafe" alone becomes the whole string.
			if ( compileType == CompileType.WinFormsExe )
				options.CompilerOptions = " /target:winexe";
			if ( type == CompilerType.CSharp )
			{
				// The documentation file goes beside the output with an .xml extension, so App.exe
				// gives App.xml, and only for build-only runs.
				if ( this._settings.CreateXmlDocumentation && !run )
				{
					options.CompilerOptions += " /doc:\"" + System.IO.Path.ChangeExtension(outputFile, "xml") + "\"";
				}
				if ( this._settings.AllowUnsafeCodeBlocks )
					options.CompilerOptions += " /unsafe";
			}
			else if ( type == CompilerType.VB )
			{
				// VB switches are added only where a setting departs from the compiler default:
				// explicit off, strict on, or text comparison.
				if ( !this._settings.OptionExplicit )
					options.CompilerOptions += " /optionexplicit-";
				if ( this._settings.OptionStrict )
					options.CompilerOptions += " /optionstrict+";
				if ( !this._settings.OptionCompareBinary )
					options.CompilerOptions += " /optioncompare:text";
			}
			options.IncludeDebugInformation = _settings.GenerateDebugSymbols;

			// A null folder ends the run quietly, before any file is written.
			string tempDir = CompilerUtil.GetNewCompileFolder();
			if ( tempDir == null )
				return;

			string[] files;
			if ( !allFiles )
				files = new string[] { CompilerUtil.CreateCodeFile(this.tabControl, currentTab, tempDir) };
			else
				files = CompilerUtil.CreateCodeFiles(this.tabControl, tempDir);

			// Errors and warnings both fill the list, but only errors open the output panel and
			// stop; warnings alone let the run go on.
			CompilerResults cr = cc.CompileAssemblyFromFileBatch(options, files);
			if ( cr.Errors.HasErrors || cr.Errors.HasWarnings )
			{
				DisplayCompileErrors(cr.Errors);
				if ( cr.Errors.HasErrors )
				{
					SetOutputVisibility(true);
					return;
				}
			}

			// Build menu items pass run = false, so they end here with the output file written.
			if ( !run )
				return;

			// The compiler's own output lines are copied into the Output box, each followed by
			// CRLF.
			if ( cr.Output.Count > 0-0 )
			{
				StringBuilder sb = new StringBuilder();
				foreach ( string result in cr.Output )
					sb.Append(result).Append("\r\n");
				txtOutput.Text = sb.ToString();
			}

			// For an ASP.NET all-files run, the web root's bin folder is deleted with its
			// contents, recreated, and given the new DLL and the references before the pages are
			// opened.
			if ( compileType == CompileType.ASPNET )
			{
				if ( !CompilerUtil.WebRootExists() )
					return;

				FileInfo file = new FileInfo(outputFile);

				string newFile = Path.Combine(_settings.WebRoot, "bin");
				if ( Directory.Exists(newFile) )
					Directory.Delete(newFile, true);
				Directory.CreateDirectory(newFile);

				File.Copy(outputFile, Path.Combine(newFile, file.Name));
				CompilerUtil.CopyReferences(newFile);
				CompilerUtil.RunWebPages(tabControl);
			}
			else
			{
				// With ForceRuntime on and a chosen runtime other than the current one, a config
				// file named after that version is copied from ConfigFiles beside the application
				// to the output path plus ".config", such as output.exe.config. A missing source
				// or failed copy only shows a message; the program still starts.
				if ( this._settings.ForceRuntime )
				{
					// Builds a string such as v1.2.3 from the running runtime's major, minor and
					// build numbers, to compare with the stored forced version.
					string version = String.Format("v{0}.{1}.{2}", Environment.Version.Major, Environment.Version.Minor, Environment.Version.Build);
					if ( _settings.ForcedRuntimeVersion != version )
					{
						string configFilePath = Path.Combine(Application.StartupPath, "ConfigFiles");
						string configFileSource = Path.Combine(configFilePath, this._settings.ForcedRuntimeVersion + ".config");
						string configFileDest = outputFile + ".config";
						if ( !File.Exists(configFileSource) )
						{
							Util.ShowErrorMessageBox("Cannot force the runtime version '{0}' since the file '{1}' does not exist.", this._settings.ForcedRuntimeVersion, configFileSource);
						}
						else
						{
							try
							{
								File.Copy(configFileSource, configFileDest);
							}
							catch ( Exception exc )
							{
								Util.ShowErrorMessageBox("An error occured while copying the config file '{0}'.  Please ensure this config file exists.\n\n{1}", configFileSource, exc.Message);
							}
						}
					}
				}

				try
				{
					// With RunFromCommandPrompt the shell from COMSPEC is started with /k, which
					// keeps its window open after the program ends; the doubled quotes survive
					// cmd's stripping of the outer pair, so a path with spaces stays quoted.
					string file = this._settings.RunFromCommandPrompt ? Environment.GetEnvironmentVariable("comspec") : outputFile;
					string args = this._settings.RunFromCommandPrompt ? "/k \"\"" + outputFile + "\"\"" : "";
					// References are copied into the output folder, which is also the working
					// directory, before the process starts.
					CompilerUtil.CopyReferences(Path.GetDirectoryName(outputFile));
					ProcessStartInfo psi = new ProcessStartInfo(file);
					psi.WorkingDirectory = Path.GetDirectoryName(outputFile);
					psi.Arguments = args;
					// Redirecting standard output requires UseShellExecute to be false.
					if ( _settings.RedirectOutput )
					{
						psi.RedirectStandardOutput = true;
						psi.UseShellExecute = false;
					}
					_runningProcess = Process.Start(psi);
					if ( _settings.RedirectOutput )
					{
						// ReadToEnd blocks the UI thread until the program closes its output, then
						// WaitForExit waits for it to end; the text is appended and the Output tab
						// shown. No Exited handler is attached on this path.
						this.txtOutput.AppendText(_runningProcess.StandardOutput.ReadToEnd());
						_runningProcess.WaitForExit();
						tabOutput.SelectedTab = tabOutput.TabPages[1];
						SetOutputVisibility(true);
					}
					else
					{
						// SynchronizingObject makes Exited run on the form's thread so its handler
						// can touch the menu; EnableRaisingEvents must be true for Exited to fire.
						_runningProcess.SynchronizingObject = this;
						_runningProcess.EnableRaisingEvents = true;
						_runningProcess.Exited += new EventHandler(this.RunningProcess_Exited);
						_debugMenu.Items.FindItem("Kill Process").IsEnabled = true;
					}
				}
				catch ( Exception exc )
				{
					Util.ShowErrorMessageBox("Error while trying to start '{0}':\n\n{1} ", outputFile, exc.Message);
				}
			}
		}

		/// <summary>
		/// Formats with String.Format into panel 0, pnlText; public so other classes can report
		/// status.
		/// </summary>
		public void SetStatusBarText(string text, params object[] args)
		{
			this.statusBar1.Panels[0].Text = String.Format(text, args);
		}

		/// <summary>
		/// Asks for a .csproj or .vbproj, then offers to close open tabs: Yes closes them, No keeps
		/// them and appends, Cancel aborts. Each file listed by ImportUtil opens as a non-template
		/// tab. The project name keeps the full path with the extension changed, so
		/// C:\src\App.csproj gives C:\src\App.scproj.
		/// </summary>
		public void ImportVSProject()
		{
			using ( OpenFileDialog file = new OpenFileDialog() )
			{
				file.Filter = "C# Project Files (*.csproj)|*.csproj|VB.NET Project Files (*.vbproj)|*.vbproj|All Valid Project Files (*.vbproj, *.csproj)|*.vbproj;*.csproj";
				file.Title = "Import Visual Studio.NET Project";
				if ( file.ShowDialog() == DialogResult.OK )
				{
					int count = this.tabControl.TabPages.Count;
					if ( count > 0 )
					{
						DialogResult result = (MessageBox.Show(String.Format("Would you like to close the open snippet{0}?", count > 1 ? "s" : ""), "Close snippets", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question));
						switch ( result )
						{
							case DialogResult.Cancel:
								return;
							case DialogResult.Yes:
								CloseAll();
								break;
						}
					}

					_currentProjectName = Path.ChangeExtension(file.FileName, ".scproj");
					string[] files = ImportUtil.GetFilesFromCSharpProject(file.FileName);

					count = this.tabControl.TabPages.Count;
					foreach ( string s in files )
					{
						LoadFile(s, false);
					}
				}
			}
		}

		/// <summary>
		/// For each diagnostic it finds the source tab, draws a wave line there and adds a list
		/// row. The compiled file's name must parse as the tab's index, so a file named 2 maps to
		/// the third tab. If it doesn't parse, as with 2.cs, the row keeps the selected tab's name
		/// and index and no wave line is drawn.
		/// </summary>
		private void DisplayCompileErrors(CompilerErrorCollection errors)
		{
			CodeTabPage tabPage = this.tabControl.SelectedTab;

			foreach ( CompilerError e in errors )
			{
				string filename = Path.GetFileName(e.FileName);
				string col = e.Column.ToString();
				string line = e.Line.ToString();

				string snippetName = tabPage.Text;
				int tabIndex = tabControl.TabPages.IndexOf(tabPage);

				if ( filename != null )
				{
					try
					{
						// get the tab index
						tabIndex = int.Parse(filename);
						CodeTabPage sourceTabPage = (CodeTabPage)tabControl.TabPages[tabIndex];

						snippetName = System.IO.Path.GetFileName(sourceTabPage.Filename);

						// draw the error line in the source
						sourceTabPage.DrawWaveLine(int.Parse(line), int.Parse(col), e.ErrorText, e.IsWarning);
					}
					catch
					{
					}
				}
				var item = new ErrorListViewItem(tabIndex, new string[] { e.ErrorText, line, col, snippetName });

				// Indexes match imageList1: 0 for errors, 1 for warnings.
				item.ImageIndex = e.IsWarning ? 1 : 0;
				lvErrors.Items.Add(item);
			}
		}

		/// <summary>
		/// With a row selected, a right click opens the copy menu; any other button selects the tab
		/// recorded in the row and moves the caret to the parsed line and column. Parse or cast
		/// failures are swallowed.
		/// </summary>
		private void lvErrors_MouseUp(object sender, MouseEventArgs e)
		{
			if ( this.lvErrors.SelectedItems.Count == 0 )
				return;

			if ( e.Button == MouseButtons.Right )
			{
				this.errorsContextMenu.Show(this.lvErrors, this.lvErrors.PointToClient(Control.MousePosition));
				return;
			}

			try
			{
				var item = (ErrorListViewItem)this.lvErrors.SelectedItems[0];

				// SnippetIndex is the tab index that DisplayCompileErrors stored in the row.
				this.tabControl.SelectedIndex = item.SnippetIndex;
				int line = int.Parse(item.SubItems[1].Text);
				int col = int.Parse(item.SubItems[2].Text);
				// a 0 line is a general error without a line/col, for example using struct with a default ctor
				if ( line == 0 )
					return;
				// -1 Syncfusion
				if ( col == 0 )
					col = 1;
				this.tabControl.SelectedTab.SetSelection(line, col);
				this.tabControl.SelectedTab.TextBox.Focus();
			}
			catch ( Exception )
			{
			}
		}
		#endregion

		/// <summary>
		/// Moves the editor handlers from the previous tab to the new one, so only the selected
		/// editor drives the Edit menu and the line and column panels, then refocuses it and
		/// updates menus. With no tab left, only the detach takes effect.
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.DisconnectTextBox(_lastTabPage);

			this.ConnectTextBox(this.tabControl.SelectedTab);
			_lastTabPage = this.tabControl.SelectedTab;
			if ( this.tabControl.SelectedTab != null )
				this.tabControl.SelectedTab.TextBox.Focus();
			this.SetDocumentMenus();
		}

		/// <summary>
		/// SetLineColPanels runs first and reads the selected tab, so the tab passed in must
		/// already be selected.
		/// </summary>
		private void ConnectTextBox(CodeTabPage tabPage)
		{
			if ( tabPage != null )
			{
				SetLineColPanels();

				tabPage.TextBox.CanUndoChanged += new EventHandler(DocumentStateChangedHandler);
				tabPage.TextBox.CanRedoChanged += new EventHandler(DocumentStateChangedHandler);
				tabPage.TextBox.CanPasteChanged += new EventHandler(DocumentStateChangedHandler);
				tabPage.TextBox.CurrentCharChanged += new EventHandler(TextBox_CurrentCharChanged);
			}
		}

		/// <summary>
		/// Removing a newly created delegate works because delegates compare equal by target and
		/// method, matching the ones added in ConnectTextBox.
		/// </summary>
		private void DisconnectTextBox(CodeTabPage tabPage)
		{
			if ( tabPage != null )
			{
				tabPage.TextBox.CanUndoChanged -= new EventHandler(DocumentStateChangedHandler);
				tabPage.TextBox.CanRedoChanged -= new EventHandler(DocumentStateChangedHandler);
				tabPage.TextBox.CanPasteChanged -= new EventHandler(DocumentStateChangedHandler);
				tabPage.TextBox.CurrentCharChanged -= new EventHandler(TextBox_CurrentCharChanged);
			}
		}

		/// <summary>
		/// Templates are never written back: saving one goes through SaveAs and asks for a new file
		/// name.
		/// </summary>
		private bool Save(CodeTabPage tabPage)
		{
			if ( tabPage.IsTemplate )
				return this.SaveAs(tabPage);

			return this.SaveFile(tabPage);
		}

		/// <summary>
		/// Saves tabs in order and stops at the first one that fails or whose Save As dialog is
		/// cancelled, leaving later tabs unsaved.
		/// </summary>
		private void SaveAll()
		{
			foreach ( CodeTabPage tab in this.tabControl.TabPages )
			{
				if ( !this.Save(tab) )
					return;
			}
		}

		/// <summary>
		/// FilterIndex is one-based, so the file type's enum value plus one picks the entry; value
		/// 0 selects C# Files. Templates start in the saved-snippets folder, other files in their
		/// own folder. After a successful write the tab stops being a template and the Open menu is
		/// rebuilt. A cancelled dialog returns false.
		/// </summary>
		private bool SaveAs(CodeTabPage tabPage)
		{
			this.saveFileDialog.FilterIndex = (int)tabPage.FileType + 1;
			this.saveFileDialog.FileName = Path.GetFileName(tabPage.Filename);

			string path;
			if ( tabPage.IsTemplate )
				path = _settings.SavedSnippetsPath;
			else
				path = Path.GetDirectoryName(tabPage.Filename);
			this.saveFileDialog.InitialDirectory = path;

			if ( this.saveFileDialog.ShowDialog() == DialogResult.OK )
			{
				// Set before writing because SaveFile writes to tabPage.Filename.
				tabPage.Filename = this.saveFileDialog.FileName;
				if ( SaveFile(tabPage) )
				{
					tabPage.Filename = this.saveFileDialog.FileName;
					tabPage.IsTemplate = false;
					CreateOpenMenuItems();
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// The suggested name appends .html to the tab's full file name, so Demo.cs is offered as
		/// Demo.cs.html.
		/// </summary>
		private void ExportHtml()
		{
			using ( SaveFileDialog file = new SaveFileDialog() )
			{
				file.Title = "Export as HTML";
				file.Filter = "HTML Files (*.html)|*.html;*.htm";
				file.FileName = this.tabControl.SelectedTab.Filename + ".html";
				if ( file.ShowDialog() == DialogResult.OK )
				{
					this.tabControl.SelectedTab.TextBox.SaveAsHTML(file.FileName);
				}
			}
		}

		/// <summary>
		/// HTML goes through a temp file: SaveAsHTML writes it, its text is read onto the
		/// clipboard, and the inner finally closes and deletes it even if the clipboard call fails.
		/// The outer finally resets the wait cursor.
		/// </summary>
		private void ExportHtmlToClipboard()
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				string tempFile = Path.GetTempFileName();
				this.tabControl.SelectedTab.TextBox.SaveAsHTML(tempFile);
				StreamReader sr = File.OpenText(tempFile);
				try
				{
					System.Windows.Forms.Clipboard.SetDataObject(sr.ReadToEnd());
				}
				finally
				{
					sr.Close();
					File.Delete(tempFile);
				}
			}
			catch ( Exception exc )
			{
				MessageBox.Show("An error occurred while exporting HTML to the clipboard:\n\n" + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Same flow as ExportHtml, with the tab's file name plus .rtf offered.
		/// </summary>
		private void ExportRtf()
		{
			using ( SaveFileDialog file = new SaveFileDialog() )
			{
				file.Title = "Export as RTF";
				file.Filter = "RTF Files (*.rtf)|*.rtf;";
				file.FileName = this.tabControl.SelectedTab.Filename + ".rtf";
				if ( file.ShowDialog() == DialogResult.OK )
				{
					this.tabControl.SelectedTab.TextBox.SaveAsRTF(file.FileName);
				}
			}
		}

		/// <summary>
		/// Writes a project listing each tab's file name in tab order plus the selected index. Only
		/// paths are stored, so unsaved edits aren't part of it; only the chosen file's name,
		/// without folder, becomes the next suggestion.
		/// </summary>
		private void SaveProject()
		{
			using ( SaveFileDialog file = new SaveFileDialog() )
			{
				file.Filter = "Snippet Compiler Projects (*.scproj)|*.scproj";
				file.Title = "Save Project";
				file.FileName = this._currentProjectName;
				if ( file.ShowDialog() == DialogResult.OK )
				{
					this._currentProjectName = new FileInfo(file.FileName).Name;
					SnippetProject project = new SnippetProject();
					project.SelectedIndex = this.tabControl.SelectedIndex;
					foreach ( CodeTabPage tab in tabControl.TabPages )
						project.Infos.Add(new SnippetInfo(tab.Filename));
					project.Save(file.FileName);
				}
			}
		}

		/// <summary>
		/// Uses the same close prompt as ImportVSProject, then loads each listed file. The saved
		/// selection is offset by the tabs kept open: with two kept and a saved index of 1, index 3
		/// is selected.
		/// </summary>
		private void OpenProject()
		{
			using ( OpenFileDialog file = new OpenFileDialog() )
			{
				file.Filter = "Snippet Compiler Projects (*.scproj)|*.scproj";
				file.Title = "Open Project";

				if ( file.ShowDialog() == DialogResult.OK )
				{
					int count = this.tabControl.TabPages.Count;
					if ( count > 0 )
					{
						DialogResult result = (MessageBox.Show(String.Format("Would you like to close the open snippet{0}?", count > 1 ? "s" : ""), "Close snippets", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question));
						switch ( result )
						{
							case DialogResult.Cancel:
								return;
							case DialogResult.Yes:
								CloseAll();
								break;
						}
					}

					_currentProjectName = new FileInfo(file.FileName).Name;
					count = this.tabControl.TabPages.Count;
					SnippetProject project = SnippetProject.Open(file.FileName);
					foreach ( SnippetInfo si in project.Infos )
					{
						LoadFile(si.Filename, false);
					}
					this.tabControl.SelectedIndex = project.SelectedIndex + count;
				}
			}
		}

		/// <summary>
		/// Asks to save only when the setting is on and the editor is modified: Yes saves and keeps
		/// the tab if the save fails or is cancelled, No discards, Cancel keeps it. The tab is
		/// selected first so the user sees which snippet is meant. Returns true once removed.
		/// </summary>
		private bool CloseSnippet(CodeTabPage tabPage)
		{
			if ( _settings.PromptToSaveOnClosedIfModified && tabPage.TextBox.Modified )
			{
				this.tabControl.SelectedTab = tabPage;
				DialogResult result = Util.ShowQuestionMessageBox("Save snippet", "'{0}' has changed.  Would you like to save it?", true, Path.GetFileName(tabPage.Filename));
				bool cancel = false;
				switch ( result )
				{
					case DialogResult.Yes:
						cancel = !Save(tabPage);
						break;
					case DialogResult.No:
						cancel = false;
						break;
					case DialogResult.Cancel:
						cancel = true;
						break;
				}

				if ( cancel )
					return false;
			}
			this.lvErrors.Focus();
			this.tabControl.TabPages.Remove(tabPage);
			// When the last tab is gone, SetDocumentMenus is called directly to disable the
			// document commands.
			if ( this.tabControl.TabPages.Count == 0 )
				this.SetDocumentMenus();
			return true;
		}

		/// <summary>
		/// Tries to close every tab, each with its own prompt; returns false when any stayed open,
		/// which OnClosing uses to cancel the exit.
		/// </summary>
		private bool CloseAll()
		{
			bool cancel = false;
			foreach ( CodeTabPage tabPage in this.tabControl.TabPages )
			{
				if ( !CloseSnippet(tabPage) )
					cancel = true;
			}
			return !cancel;
		}

		/// <summary>
		/// The dialog starts in the saved-snippets folder with the filter for the default compiler,
		/// its enum value plus one; multi-select is on, so each chosen file opens in its own tab.
		/// </summary>
		private void Open()
		{
			this.openFileDialog.FilterIndex = (int)this._settings.DefaultCompiler + 1;
			this.openFileDialog.InitialDirectory = this._settings.SavedSnippetsPath;
			if ( this.openFileDialog.ShowDialog() == DialogResult.OK )
			{
				foreach ( string filename in this.openFileDialog.FileNames )
				{
					this.LoadFile(filename, false);
				}
			}
		}

		/// <summary>
		/// Shows or hides the output panel, stores the choice in settings and syncs the View menu
		/// check box.
		/// </summary>
		private void SetOutputVisibility(bool visible)
		{
			this.pnlOutput.Visible = visible;
			_settings.ShowErrorsOutput = visible;
#pragma warning disable 618
			((CommandBarCheckBox)_viewMenu.Items.FindItem("Show &Errors/Output")).IsChecked = visible;
#pragma warning restore 618
		}

		/// <summary>
		/// If the file exists and is read-only, asks before clearing the flag; XOR removes the bit
		/// because it is known to be set here. Then the whole file is overwritten with the editor's
		/// text and marked unmodified. A write error shows a box and returns false, which Save,
		/// SaveAll and CloseSnippet treat as failure.
		/// </summary>
		private bool SaveFile(CodeTabPage tabPage)
		{
			if ( System.IO.File.Exists(tabPage.Filename) )
			{
				System.IO.FileAttributes fa = System.IO.File.GetAttributes(tabPage.Filename);
				if ( (fa & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly )
				{
					DialogResult result = Util.ShowQuestionMessageBox("Read only", "'{0}' cannot be saved because it is read only.  Would you like to remove the read only attribute and save?", false, tabPage.Filename);
					if ( result == DialogResult.Yes )
					{
						fa ^= System.IO.FileAttributes.ReadOnly;
						System.IO.File.SetAttributes(tabPage.Filename, fa);
					}
					else
						return false;
				}
			}
			StreamWriter sw = null;
			try
			{
				sw = new StreamWriter(tabPage.Filename, false);
				sw.Write(tabPage.TextBox.Text);
				sw.Close();
				tabPage.TextBox.Modified = false;
				return true;
			}
			catch ( Exception exc )
			{
				MessageBox.Show("There was an error while saving the file:\n\n" + exc.Message, "Save error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			finally
			{
				if ( sw != null )
					sw.Close();
			}
		}

		#region Form overrides
		/// <summary>
		/// With MinimizeToTrayOnClose set, a close becomes a minimise unless File &gt; Exit set
		/// _exitRequested or the window is already minimised. A real close first closes every tab
		/// and is cancelled if any stays open.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if ( _settings.MinimizeToTrayOnClose && !_exitRequested && this.WindowState != FormWindowState.Minimized )
			{
				e.Cancel = true;
				WindowState = FormWindowState.Minimized;
			}
			else
			{
				if ( CloseAll() )
				{

					// Size and output panel height are saved only from the normal state, so a
					// maximised or minimised window doesn't overwrite the remembered size.
					if ( !(WindowState == FormWindowState.Minimized || WindowState == FormWindowState.Maximized) )
					{
						_settings.FormSize = this.Size;
						_settings.OutputPanelHeight = pnlOutput.Height;
					}
					_settings.ShowErrorsOutput = this.pnlOutput.Visible;
					Util.DeleteTempCompileFolder();
					base.OnClosing(e);
				}
				else
					e.Cancel = true;
			}
		}

		/// <summary>
		/// With minimise-to-tray on, minimising hides the form so only the tray icon remains;
		/// ShowForm brings it back. Other resizes recompute the Description column.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if ( this.WindowState == FormWindowState.Minimized && this._settings.MinimizeToTray )
				this.Visible = false;
			else
				ResizeErrorTextColumnInListView();
		}
		#endregion

		#region File menu event handlers
		/// <summary>
		/// Closes the selected tab with the usual save prompt.
		/// </summary>
		private void mnuClose_Click(object sender, EventArgs e)
		{
			this.CloseSnippet(this.tabControl.SelectedTab);
		}

		/// <summary>
		/// The flag is set first so OnClosing skips the minimise-on-close check.
		/// </summary>
		private void mnuExit_Click(object sender, EventArgs e)
		{
			this._exitRequested = true;
			this.Close();
		}

		private void mnuNotifyOpen_Click(object sender, EventArgs e)
		{
			this.Show();
		}
		#endregion

		/// <summary>
		/// The Description column gets the width left by the other three, minus 5; with a 499-pixel
		/// list, Line and Column at 50 and Snippet at 60, it gets 499 - 50 - 50 - 60 - 5 = 334.
		/// </summary>
		private void ResizeErrorTextColumnInListView()
		{
			lvErrors.Columns[0].Width = lvErrors.Width - lvErrors.Columns[1].Width - lvErrors.Columns[2].Width - lvErrors.Columns[3].Width - 5; // -1 Syncfusion
		}

		/// <summary>
		/// Also wired to the form's own DoubleClick in InitializeComponent.
		/// </summary>
		private void notifyIcon_DoubleClick(object sender, System.EventArgs e)
		{
			this.ShowForm();
		}

		private void FontChanged(object sender, System.EventArgs e)
		{
			this.SetFontInfo();
		}

		/// <summary>
		/// Bound to the shared Save button created in CreateCommandBar.
		/// </summary>
		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			this.Save(this.tabControl.SelectedTab);
		}

		private void mnuSaveAs_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Bound to Open &gt; File..., with Ctrl+O.
		/// </summary>
		private void mnuOpen_Click(object sender, System.EventArgs e)
		{
			this.Open();
		}

		/// <summary>
		/// Shows the selected tab's caret position, Y as the line and X as the column; a tab must
		/// be selected.
		/// </summary>
		private void SetLineColPanels()
		{
			Point pt = this.tabControl.SelectedTab.CursorPosition;
			this.pnlRow.Text = "Ln " + pt.Y;
			this.pnlCol.Text = "Col " + pt.X;
		}
		/// <summary>
		/// The menu's TabPage is the tab recorded by tabControl_MouseDown, so commands act on the
		/// right-clicked tab, not necessarily the selected one. Ampersands are stripped, so "Save
		/// &amp;As..." matches "Save As...".
		/// </summary>
		private void ContextMenuHandler(object sender, EventArgs e)
		{
			CodeTabPage tabPage = ((CodeTabPageContextMenu)((MenuItem)sender).Parent).TabPage;
			switch ( ((MenuItem)sender).Text.Replace("&", "") )
			{
				case "Save":
					Save(tabPage);
					break;
				case "Save As...":
					SaveAs(tabPage);
					break;
				case "Close":
					this.CloseSnippet(tabPage);
					break;
			}
		}

		/// <summary>
		/// Shows the tab context menu at the pointer and stores in it the tab found at that point,
		/// which ContextMenuHandler reads.
		/// </summary>
		private void tabControl_MouseDown(object sender, MouseEventArgs e)
		{
			if ( e.Button == MouseButtons.Right )
			{
				this.mnuTabContextMenu.Show(this.tabControl, new Point(e.X, e.Y));
				this.mnuTabContextMenu.TabPage = this.tabControl.GetTabPageAtPoint(e.X, e.Y);
			}
		}

		/// <summary>
		/// Copies the first selected row's Description to the clipboard as the menu opens;
		/// lvErrors_MouseUp shows this menu only when a row is selected.
		/// </summary>
		private void errorsContextMenu_Popup(object sender, System.EventArgs e)
		{
			Clipboard.SetDataObject(this.lvErrors.SelectedItems[0].Text);
		}

		/// <summary>
		/// Applies the setting live, as the constructor does at start-up.
		/// </summary>
		private void Settings_MultiRowTabsChanged(object sender, EventArgs e)
		{
			this.tabControl.Multiline = this._settings.MultiRowTabs;
		}

		/// <summary>
		/// Kills and releases the process only if one was started and is still running; Kill
		/// Process is disabled either way.
		/// </summary>
		private void KillProcess()
		{
			if ( _runningProcess != null && !_runningProcess.HasExited )
			{
				_runningProcess.Kill();
				_runningProcess.Close();
			}
			_debugMenu.Items.FindItem("Kill Process").IsEnabled = false;
		}

		/// <summary>
		/// Runs on the UI thread through the SynchronizingObject set in CompileAndRun.
		/// </summary>
		private void RunningProcess_Exited(object sender, System.EventArgs e)
		{
			_debugMenu.Items.FindItem("Kill Process").IsEnabled = false;
		}

		private void TextBox_CurrentCharChanged(object sender, EventArgs e)
		{
			this.SetLineColPanels();
		}

		/// <summary>
		/// Shows or hides the tray icon live when the setting changes.
		/// </summary>
		private void Settings_MinimizeToTrayChanged(object sender, EventArgs e)
		{
			this.notifyIcon.Visible = _settings.MinimizeToTray;
		}

		/// <summary>
		/// A minimised window, possibly hidden by OnResize, is made visible and restored; otherwise
		/// it is only activated.
		/// </summary>
		private void ShowForm()
		{
			if ( this.WindowState == FormWindowState.Minimized )
			{
				this.Visible = true;
				this.WindowState = FormWindowState.Normal;
			}
			else
			{
				this.Activate();
			}
		}
	}
}
