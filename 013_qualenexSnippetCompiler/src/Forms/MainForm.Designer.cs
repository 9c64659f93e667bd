using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.Controls;
using qualenex.SnippetCompiler.Services;
using qualenex.SnippetCompiler.Commands;
using qualenex.SnippetCompiler.Languages;
using qualenex.SnippetCompiler.IntelliSense;

namespace qualenex.SnippetCompiler.Forms
{
	public class MainForm : System.Windows.Forms.Form, IApplication
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.StatusStrip statusBar1;
		private System.Windows.Forms.SplitContainer splitContainer;
		private CodeTabControl tabControl;
		private System.Windows.Forms.TabControl bottomTabControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.NotifyIcon notifyIcon;
		private System.Windows.Forms.ListView lvErrors;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.TextBox txtOutput;

        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
		private System.Windows.Forms.ToolStripStatusLabel lineStatusStripLabel;
		private System.Windows.Forms.ToolStripStatusLabel colStatusStripLabel;

		private System.Windows.Forms.ContextMenuStrip errorsContextMenu;
		private qualenex.SnippetCompiler.Controls.ScContextMenuStrip editorContextMenu;
		private Panel panel1;
		private ScMenuStrip mainMenuStrip;

        private CodeTabPageContextMenu tabControlContextMenu;

		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private MenuItem menuItem3;
		private ToolStripMenuItem saveToolStripMenuItem;
		private ToolStripMenuItem saveAsToolStripMenuItem;
		private ToolStripMenuItem closeToolStripMenuItem;

		internal ScToolStripContainer toolStripContainer;
		private ImageList errorsImageList;
		private ContextMenuStrip notifyIconContextMenu;
		private ToolStripMenuItem openNotifyIconMenuItem;
		private ToolStripMenuItem exitNotifyIconMenuItem;
		private ToolStripMenuItem copyToolStripMenuItem;

		private Process _runningProcess;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(qualenex.SnippetCompiler.Forms.MainForm));
            this.toolStripContainer = new qualenex.SnippetCompiler.Controls.ScToolStripContainer();
            this.statusBar1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.lineStatusStripLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.colStatusStripLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tabControl = new qualenex.SnippetCompiler.Controls.CodeTabControl();
            this.tabControlContextMenu = new qualenex.SnippetCompiler.Controls.CodeTabPageContextMenu();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomTabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lvErrors = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.errorsImageList = new System.Windows.Forms.ImageList(this.components);
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.errorsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editorContextMenu = new qualenex.SnippetCompiler.Controls.ScContextMenuStrip();
            this.mainMenuStrip = new qualenex.SnippetCompiler.Controls.ScMenuStrip();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyIconContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.toolStripContainer.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.statusBar1.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tabControlContextMenu.SuspendLayout();
            this.bottomTabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.errorsContextMenu.SuspendLayout();
            this.notifyIconContextMenu.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer
            // 
            // 
            // toolStripContainer.BottomToolStripPanel
            // 
            this.toolStripContainer.BottomToolStripPanel.Controls.Add(this.statusBar1);
            // 
            // toolStripContainer.ContentPanel
            // 
            this.toolStripContainer.ContentPanel.AutoScroll = true;
            this.toolStripContainer.ContentPanel.Controls.Add(this.splitContainer);
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(563, 532);
            this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer.LeftToolStripPanelVisible = false;
            this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.RightToolStripPanelVisible = false;
            this.toolStripContainer.Size = new System.Drawing.Size(563, 580);
            this.toolStripContainer.TabIndex = 0;
            this.toolStripContainer.Text = "toolStripContainer1";
            // 
            // statusBar1
            // 
            this.statusBar1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.lineStatusStripLabel,
            this.colStatusStripLabel});
            this.statusBar1.Location = new System.Drawing.Point(0, 0);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(563, 23);
            this.statusBar1.TabIndex = 0;
            this.statusBar1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(448, 18);
            this.toolStripStatusLabel.Spring = true;
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lineStatusStripLabel
            // 
            this.lineStatusStripLabel.AutoSize = false;
            this.lineStatusStripLabel.Name = "lineStatusStripLabel";
            this.lineStatusStripLabel.Size = new System.Drawing.Size(50, 18);
            // 
            // colStatusStripLabel
            // 
            this.colStatusStripLabel.AutoSize = false;
            this.colStatusStripLabel.Name = "colStatusStripLabel";
            this.colStatusStripLabel.Size = new System.Drawing.Size(50, 18);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.tabControl);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.bottomTabControl);
            this.splitContainer.Size = new System.Drawing.Size(563, 532);
            this.splitContainer.SplitterDistance = 306;
            this.splitContainer.SplitterWidth = 5;
            this.splitContainer.TabIndex = 0;
            this.splitContainer.Text = "splitContainer1";
            // 
            // tabControl
            // 
            this.tabControl.AllowDrop = true;
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tabControl.ContextMenuStrip = this.tabControlContextMenu;
            this.tabControl.Location = new System.Drawing.Point(8, 8);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(548, 295);
            this.tabControl.TabIndex = 0;
            this.tabControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseDown);
            // 
            // tabControlContextMenu
            // 
            this.tabControlContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.tabControlContextMenu.Name = "tabControlContextMenu";
            this.tabControlContextMenu.Size = new System.Drawing.Size(137, 70);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.ContextMenuHandler);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.saveAsToolStripMenuItem.Text = "Save &As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.ContextMenuHandler);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.ContextMenuHandler);
            // 
            // bottomTabControl
            // 
            this.bottomTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bottomTabControl.Controls.Add(this.tabPage1);
            this.bottomTabControl.Controls.Add(this.tabPage2);
            this.bottomTabControl.Location = new System.Drawing.Point(8, 4);
            this.bottomTabControl.Name = "bottomTabControl";
            this.bottomTabControl.SelectedIndex = 0;
            this.bottomTabControl.Size = new System.Drawing.Size(548, 208);
            this.bottomTabControl.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lvErrors);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(540, 182);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Errors";
            this.tabPage1.UseVisualStyleBackColor = true;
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
            this.lvErrors.Location = new System.Drawing.Point(6, 7);
            this.lvErrors.Name = "lvErrors";
            this.lvErrors.Size = new System.Drawing.Size(526, 167);
            this.lvErrors.SmallImageList = this.errorsImageList;
            this.lvErrors.TabIndex = 1;
            this.lvErrors.UseCompatibleStateImageBehavior = false;
            this.lvErrors.View = System.Windows.Forms.View.Details;
            this.lvErrors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvErrors_MouseUp);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Description";
            this.columnHeader1.Width = 310;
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
            this.columnHeader4.Width = 75;
            // 
            // errorsImageList
            // 
            this.errorsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("errorsImageList.ImageStream")));
            this.errorsImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.errorsImageList.Images.SetKeyName(0, "Error.bmp");
            this.errorsImageList.Images.SetKeyName(1, "Information16x16.bmp");
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtOutput);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(540, 182);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Output";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtOutput
            // 
            this.txtOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutput.Location = new System.Drawing.Point(6, 8);
            this.txtOutput.Multiline = true;
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtOutput.Size = new System.Drawing.Size(526, 166);
            this.txtOutput.TabIndex = 1;
            this.txtOutput.WordWrap = false;
            // 
            // errorsContextMenu
            // 
            this.errorsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.errorsContextMenu.Name = "errorsContextMenu";
            this.errorsContextMenu.Size = new System.Drawing.Size(111, 26);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // editorContextMenu
            // 
            this.editorContextMenu.Name = "xxx";
            this.editorContextMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(563, 24);
            this.mainMenuStrip.TabIndex = 0;
            this.mainMenuStrip.Text = "menuStrip1";
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.notifyIconContextMenu;
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // notifyIconContextMenu
            // 
            this.notifyIconContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openNotifyIconMenuItem,
            this.exitNotifyIconMenuItem});
            this.notifyIconContextMenu.Name = "notifyIconContextMenu";
            this.notifyIconContextMenu.Size = new System.Drawing.Size(112, 48);
            // 
            // openNotifyIconMenuItem
            // 
            this.openNotifyIconMenuItem.Name = "openNotifyIconMenuItem";
            this.openNotifyIconMenuItem.Size = new System.Drawing.Size(111, 22);
            this.openNotifyIconMenuItem.Text = "&Open";
            // 
            // exitNotifyIconMenuItem
            // 
            this.exitNotifyIconMenuItem.Name = "exitNotifyIconMenuItem";
            this.exitNotifyIconMenuItem.Size = new System.Drawing.Size(111, 22);
            this.exitNotifyIconMenuItem.Text = "E&xit";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStripContainer);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(563, 580);
            this.panel1.TabIndex = 2;
            // 
            // menuItem1
            // 
            this.menuItem1.Index = -1;
            this.menuItem1.Text = "";
            // 
            // menuItem2
            // 
            this.menuItem2.Index = -1;
            this.menuItem2.Text = "";
            // 
            // menuItem3
            // 
            this.menuItem3.Index = -1;
            this.menuItem3.Text = "";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 604);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.mainMenuStrip);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "MainForm";
            this.Text = "Snippet Compiler";
            this.toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.statusBar1.ResumeLayout(false);
            this.statusBar1.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.tabControlContextMenu.ResumeLayout(false);
            this.bottomTabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.errorsContextMenu.ResumeLayout(false);
            this.notifyIconContextMenu.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public MainForm()
		{
            InitializeComponent();
            _toolStripRenderer = new ToolStripSystemRenderer();
            ((IApplication)this).ToolBars.ToolBarAdded += new ToolBarEventHandler(ToolBars_ToolBarAdded);
		}

        #region Basic Application Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            ToolStripRenderer renderer = ServiceManager.Application.ToolStripRenderer;
            toolStripContainer.TopToolStripPanel.Renderer = renderer;
            mainMenuStrip.Renderer = renderer;
            editorContextMenu.Renderer = renderer;
            notifyIconContextMenu.Renderer = renderer;
            tabControlContextMenu.Renderer = renderer;
            errorsContextMenu.Renderer = renderer;

            _clipboardChangeNotifier = new ClipboardChangeNotifier(this);
            _clipboardChangeNotifier.ClipboardChanged += new EventHandler(ClipboardChanged);

            IEditorContainer editorContainer = ServiceManager.EditorContainer;
            editorContainer.SelectedEditorChanged += new EventHandler(EditorContainer_SelectedEditorChanged);
            editorContainer.EditorClosed += new EditorEventHandler(EditorContainer_EditorClosed);
            editorContainer.EditorClosing += new EditorEventHandler(EditorContainer_EditorClosing);
            editorContainer.FileLoaded += new EditorEventHandler(EditorContainer_FileLoaded);

            CreateTemplateFiles();
            MenuBuilder.CreateTemplateMenuItems();
            MenuBuilder.CreateOpenMenuItems();

            SetFontInfo();

            Settings settings = ServiceManager.Settings;

            if (!DesignMode)
            {
                notifyIcon.Icon = Icon;
                notifyIcon.Text = Application.ProductName;
            }

            Text = Application.ProductName;

            tabControl.Multiline = settings.MultiRowTabs;

            if (settings.ShowMethodInformation)
            {
                IntelliSenseUtil.LoadMethodInformation();
            }

            IntelliSenseUtil.LoadTypeCache(false);

            Size = settings.FormSize;

            if (settings.SaveWindowLocation)
            {
                if (settings.WindowIsMaximized)
                {
                    WindowState = FormWindowState.Maximized;
                }
                else
                {
                    Location = settings.WindowLocation;
                }

            }

            notifyIcon.Visible = settings.MinimizeToTray;

            if (settings.StartMinimized)
            {
                ShowInTaskbar = false;
                WindowState = FormWindowState.Minimized;
            }

            SetUpSimpleEventHandlers();
        }

        private void SetUpSimpleEventHandlers()
        {
            openNotifyIconMenuItem.Click += delegate(object sender, EventArgs e) { ShowForm(); };
            exitNotifyIconMenuItem.Click += delegate(object sender, EventArgs e) { Close(); };

            // Hook in the event listener for the UserSettings changed
            ServiceManager.Settings.PropertyChanged += delegate(object sender, PropertyChangedEventArgs propChangedEventArgs) { HandleChangedSetting(propChangedEventArgs.PropertyName); };
            ServiceManager.Settings.ValueChanged += new SettingValueChangedEventHandler(UserSettings_ValueChanged);
        }

        public void RegisterEditorService()
        {
            ServiceManager.Instance.AddService(typeof(IEditorContainer), this.tabControl);
        }

        private void ClipboardChanged(object sender, EventArgs e)
        {
            IEditor editor = ServiceManager.Editor;

            if (editor != null)
            {
                ICommand pasteCommand = ServiceManager.CommandManager[typeof(PasteCommand)];
                pasteCommand.Enabled = editor.CanPaste;
            }
        }

        /// <summary>
        /// Indicates whether the bottom tabs that usually contain output and errors are currently visible.
        /// </summary>
        public bool OutputVisible
        {
            get { return !splitContainer.Panel2Collapsed; }
            set { splitContainer.Panel2Collapsed = !value; }
        }

        private void CreateTemplateFiles()
        {
            string templateFolder = ServiceManager.Settings.TemplatesPath;

            foreach (ILanguage language in ServiceManager.LanguageManager.Languages)
            {
                string templateFileName = Path.Combine(templateFolder, "Default." + language.FileExtension);

                // Create the default template files if necessary
                if (!File.Exists(templateFileName))
                {
                    Stream stream = language.DefaultTemplateFileStream;

                    if (stream != null)
                    {
                        // Ensure that the directory exists
                        if (!Directory.Exists(templateFolder))
                        {
                            Directory.CreateDirectory(templateFolder);
                        }

                        // Write the stream to the file
                        StreamReader reader = new StreamReader(stream);
                        StreamWriter writer = new StreamWriter(templateFileName);

                        writer.Write(reader.ReadToEnd());

                        reader.Close();
                        writer.Close();
                    }
                }
            }
        }

        public void CreateMenusAndToolBars()
        {
            CommandManager commandManager = ServiceManager.CommandManager;

            IMenu menu = ((IApplication)this).MainMenu;

            IMenu fileMenu = menu.AddMenu("&File");
            IMenu editMenu = menu.AddMenu("&Edit");
            IMenu viewMenu = menu.AddMenu("&View");
            IMenu buildMenu = menu.AddMenu("&Build");
            IMenu debugMenu = menu.AddMenu("&Debug");

            ICommand outputWindowCommand = ServiceManager.CommandManager[typeof(ViewOutputCommand)];
            viewMenu.AddToggleMenu(outputWindowCommand);
            IMenu toolbarsMenu = viewMenu.AddMenu("&Toolbars");

            // Create the toolbars
            IToolBar standardToolBar = ServiceManager.Application.ToolBars.AddToolBar("Standard", true);

            ICommand saveCommand = commandManager[typeof(SaveCommand)];
            ICommand saveAllCommand = commandManager[typeof(SaveAllCommand)];

            IMenuButton newButton = standardToolBar.AddMenuButton("&New", new NewDefaultCommand());
            newButton.Popup += new EventHandler(MenuBuilder.NewMenuButton_Popup);
            IMenuButton openButton = standardToolBar.AddMenuButton("&Open", commandManager[typeof(OpenFileCommand)]);
            openButton.Popup += new EventHandler(MenuBuilder.OpenMenuButton_Popup);

            standardToolBar.AddButton(saveCommand);
            standardToolBar.AddButton(saveAllCommand);
            standardToolBar.AddSeparator();

            ICommand cutCommand = commandManager[typeof(CutCommand)];
            ICommand copyCommand = commandManager[typeof(CopyCommand)];
            ICommand pasteCommand = commandManager[typeof(PasteCommand)];
            ICommand deleteCommand = commandManager[typeof(DeleteCommand)];

            standardToolBar.AddButton(cutCommand);
            standardToolBar.AddButton(copyCommand);
            standardToolBar.AddButton(pasteCommand);
            standardToolBar.AddSeparator();

            ICommand undoCommand = commandManager[typeof(UndoCommand)];
            ICommand redoCommand = commandManager[typeof(RedoCommand)];

            standardToolBar.AddButton(undoCommand);
            standardToolBar.AddButton(redoCommand);
            standardToolBar.AddSeparator();

            ICommand closeCommand = commandManager[typeof(CloseEditorCommand)];
            ICommand currentSaveAsCommand = commandManager[typeof(SaveAsCommand)];
            ICommand closeAllCommand = commandManager[typeof(CloseAllCommand)];

            ICommand openProjectCommand = commandManager[typeof(OpenProjectCommand)];
            ICommand saveProjectCommand = commandManager[typeof(SaveProjectCommand)];
            ICommand importVSProjectCommand = commandManager[typeof(ImportVisualStudioProjectCommand)];

            IMenu fileNewMenu = fileMenu.AddMenu("&New", Images.NewFile);
            fileNewMenu.Popup += new EventHandler(MenuBuilder.NewMenuButton_Popup);
            IMenu fileOpenMenu = fileMenu.AddMenu("&Open", Images.Open);
            fileOpenMenu.Popup += new EventHandler(MenuBuilder.OpenMenuButton_Popup);

            fileMenu.AddMenuItem(closeCommand, Keys.F4 | Keys.Control);
            fileMenu.AddSeparator();

            fileMenu.AddMenuItem(saveCommand, Keys.S | Keys.Control);
            fileMenu.AddMenuItem(currentSaveAsCommand);
            fileMenu.AddMenuItem(saveAllCommand);

            fileMenu.AddSeparator();
            fileMenu.AddMenuItem(closeAllCommand);

            fileMenu.AddSeparator();
            IMenu projectMenu = fileMenu.AddMenu("Pro&ject");

            projectMenu.AddMenuItem(openProjectCommand);
            projectMenu.AddMenuItem(saveProjectCommand);

            fileMenu.AddSeparator();
            fileMenu.AddMenuItem(importVSProjectCommand);

            ICommand exportHtmlToFileCommand = commandManager[typeof(ExportHtmlToFileCommand)];
            ICommand exportHtmlToClipboardCommand = commandManager[typeof(ExportHtmlToClipboardCommand)];
            ICommand exportRtfToFileCommand = commandManager[typeof(ExportRtfToFileCommand)];
            ICommand exportRtfToClipboardCommand = commandManager[typeof(ExportRtfToClipboardCommand)];

            IMenu exportMenu = fileMenu.AddMenu("Expo&rt");
            exportMenu.AddMenuItem(exportHtmlToFileCommand);
            exportMenu.AddMenuItem(exportHtmlToClipboardCommand);
            exportMenu.AddMenuItem(exportRtfToFileCommand);
            exportMenu.AddMenuItem(exportRtfToClipboardCommand);
            fileMenu.AddSeparator();

            ICommand printCommand = commandManager[typeof(PrintCommand)];
            ICommand printPreviewCommand = commandManager[typeof(PrintPreviewCommand)];

            ICommand exitCommand = commandManager.Add(new ExitCommand(this));

            // Print-related commands
            fileMenu.AddMenuItem(printCommand, Keys.P | Keys.Control);
            fileMenu.AddMenuItem(printPreviewCommand);

            // Exit the application
            fileMenu.AddSeparator();
            fileMenu.AddMenuItem(exitCommand);

            // Edit menu
            editMenu.AddMenuItem(undoCommand, Keys.Z | Keys.Control);
            editMenu.AddMenuItem(redoCommand, Keys.Y | Keys.Control);

            editMenu.AddSeparator();

            editMenu.AddMenuItem(cutCommand, Keys.X | Keys.Control);
            editMenu.AddMenuItem(copyCommand, Keys.C | Keys.Control);
            editMenu.AddMenuItem(pasteCommand, Keys.V | Keys.Control);
            editMenu.AddMenuItem(deleteCommand);

            editMenu.AddSeparator();

            ICommand selectAllCommand = commandManager[typeof(SelectAllCommand)];
            editMenu.AddMenuItem(selectAllCommand, Keys.A | Keys.Control);

            editMenu.AddSeparator();
            IMenu searchMenu = editMenu.AddMenu("&Find and Replace");
            ICommand findCommand = commandManager[typeof(FindCommand)];
            ICommand findNextCommand = commandManager[typeof(FindNextCommand)];
            ICommand replaceCommand = commandManager[typeof(ReplaceCommand)];
            ICommand incrementalSearchCommand = commandManager[typeof(IncrementalSearchCommand)];

            searchMenu.AddMenuItem(findCommand, Keys.F | Keys.Control);
            searchMenu.AddMenuItem(findNextCommand, Keys.F3);
            searchMenu.AddMenuItem(replaceCommand, Keys.H | Keys.Control);
            searchMenu.AddMenuItem(incrementalSearchCommand, Keys.I | Keys.Control);

            ICommand goToLineCommand = commandManager[typeof(GoToLineCommand)];
            editMenu.AddMenuItem(goToLineCommand, Keys.G | Keys.Control);
            IMenu advancedMenu = editMenu.AddMenu("Ad&vanced");
            advancedMenu.AddMenuItem(commandManager[typeof(ViewWhiteSpaceCommand)]);
            advancedMenu.AddMenuItem(commandManager[typeof(MakeUppercaseCommand)], Keys.U | Keys.Shift | Keys.Control);
            advancedMenu.AddMenuItem(commandManager[typeof(MakeLowercaseCommand)], Keys.U | Keys.Control);
            advancedMenu.AddMenuItem(commandManager[typeof(DeleteHorizontalWhiteSpaceCommand)]);
            advancedMenu.AddMenuItem(commandManager[typeof(CommentSelectionCommand)]);
            advancedMenu.AddMenuItem(commandManager[typeof(UncommentSelectionCommand)]);
            advancedMenu.AddMenuItem(commandManager[typeof(DecreaseIndentCommand)]);
            advancedMenu.AddMenuItem(commandManager[typeof(IncreaseIndentCommand)]);
            advancedMenu.AddMenuItem(commandManager[typeof(DuplicateLineCommand)], Keys.D | Keys.Control);

            IMenu bookmarkMenu = editMenu.AddMenu("Boo&kmarks");
            ICommand toggleBookmarkCommand = commandManager[typeof(ToggleBookmarkCommand)];
            ICommand nextBookmarkInDocCommand = commandManager[typeof(NextBookmarkInDocumentCommand)];
            ICommand previousBookmarkInDocCommand = commandManager[typeof(PreviousBookmarkInDocumentCommand)];
            ICommand clearBookmarksCommand = commandManager[typeof(ClearBookmarksCommand)];

            bookmarkMenu.AddMenuItem(toggleBookmarkCommand);
            bookmarkMenu.AddMenuItem(nextBookmarkInDocCommand);
            bookmarkMenu.AddMenuItem(previousBookmarkInDocCommand);
            bookmarkMenu.AddMenuItem(clearBookmarksCommand);

            buildMenu.AddMenuItem(commandManager[typeof(BuildCurrentCommand)], Keys.B | Keys.Shift | Keys.Control);
            buildMenu.AddMenuItem(commandManager[typeof(BuildAllCommand)]);
            buildMenu.AddMenuItem(commandManager[typeof(BuildCurrentToFileCommand)]);
            buildMenu.AddMenuItem(commandManager[typeof(BuildAllToFileCommand)]);

            ICommand startCommand = commandManager[typeof(StartCommand)];
            ICommand startAllCommand = commandManager[typeof(StartAllCommand)];
            ICommand killProcessCommand = commandManager[typeof(KillProcessCommand)];

            debugMenu.AddMenuItem(startCommand, Keys.F5);
            debugMenu.AddMenuItem(startAllCommand, Keys.F5 | Keys.Control);
            debugMenu.AddMenuItem(commandManager[typeof(StartAsWinFormCommand)], Keys.F6);
            debugMenu.AddMenuItem(commandManager[typeof(StartAllAsWinFormCommand)], Keys.F6 | Keys.Control);
            debugMenu.AddSeparator();
            debugMenu.AddMenuItem(killProcessCommand, Keys.None);

            IMenu toolsMenu = menu.AddMenu("&Tools");

            toolsMenu.AddMenuItem(ServiceManager.CommandManager[typeof(ShowReferencesCommand)]);
            toolsMenu.AddMenuItem(ServiceManager.CommandManager[typeof(AddInsCommand)]);
            toolsMenu.AddSeparator();
            toolsMenu.AddMenuItem(ServiceManager.CommandManager[typeof(OrganizeTemplatesCommand)]);
            toolsMenu.AddSeparator();
            toolsMenu.AddMenuItem(ServiceManager.CommandManager[typeof(ShowOptionsCommand)]);

            IMenu helpMenu = menu.AddMenu("&Help");

            helpMenu.AddMenuItem(ServiceManager.CommandManager[typeof(StartHelpCommand)], Keys.F1);
            helpMenu.AddMenuItem(ServiceManager.CommandManager[typeof(YourFeedbackCommand)]);
            helpMenu.AddMenuItem(ServiceManager.CommandManager[typeof(GoToWebsiteCommand)]);
            helpMenu.AddSeparator();
            helpMenu.AddMenuItem(ServiceManager.CommandManager[typeof(AboutCommand)]);

            // Add common commands to the standard toolbar
            standardToolBar.AddButton(findCommand);
            standardToolBar.AddSeparator();
            standardToolBar.AddToggleButton(outputWindowCommand);
            standardToolBar.AddSeparator();
            standardToolBar.AddButton(startCommand);
            standardToolBar.AddButton(startAllCommand);
            standardToolBar.AddSeparator();
            standardToolBar.AddButton(killProcessCommand);
        }
        #endregion

        #region Event Handlers

        // Called by the context menu we created for the icon in the notification area
        // Opens the form or exits the application
        private void NotificationAreaContextMenu_Click(object sender, EventArgs e)
        {
            switch (((MenuItem)sender).Text.Replace("&", ""))
            {
                case "Open":
                    ShowForm();
                    break;
                case "Exit":
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Sets the font used by the output pane and the errors pane
        /// </summary>
        private void SetFontInfo()
        {
            Settings settings = ServiceManager.Settings;

            txtOutput.Font = new Font(settings.OutputFontName, settings.OutputFontSize);
            lvErrors.Font = new Font(settings.ErrorFontName, settings.ErrorFontSize);
        }

        // Set the menus that only become enabled when there's at least one document opened
        private void SetDocumentMenus()
        {
            bool isDocumentOpened = ServiceManager.EditorContainer.Count > 0;

            CommandManager commandManager = ServiceManager.CommandManager;

            IApplication application = this;

            IMenu fileMenu = application.MainMenu.MenuItems["&File"];

            fileMenu.MenuItems["Expo&rt"].Enabled = isDocumentOpened;

            if (!isDocumentOpened)
            {
                colStatusStripLabel.Text = "";
                lineStatusStripLabel.Text = "";
                ServiceManager.FindReplace.Visible = false;
            }

            IEditor editor = ServiceManager.Editor;

            if (editor != null)
            {
                bool isSnippet = false;

                commandManager[typeof(BuildCurrentCommand)].Enabled = !isSnippet;
                commandManager[typeof(BuildCurrentToFileCommand)].Enabled = !isSnippet;
                commandManager[typeof(StartAsWinFormCommand)].Enabled = !isSnippet;
                commandManager[typeof(StartAllAsWinFormCommand)].Enabled = !isSnippet;
            }

            // Set the grouped document menu state
            SetDocumentStateMenus();
        }

        /// <summary>
        /// Sets the state of the menus that depend on the document's state
        /// </summary>
        private void SetDocumentStateMenus()
        {
            CommandManager commandManager = ServiceManager.CommandManager;

            if (ServiceManager.Editor == null)
            {
                commandManager[typeof(UndoCommand)].Enabled = false;
                commandManager[typeof(RedoCommand)].Enabled = false;
                commandManager[typeof(PasteCommand)].Enabled = false;
                commandManager[typeof(CutCommand)].Enabled = false;
                commandManager[typeof(CopyCommand)].Enabled = false;
                return;
            }

            commandManager[typeof(UndoCommand)].Enabled = ServiceManager.Editor.CanUndo;
            commandManager[typeof(RedoCommand)].Enabled = ServiceManager.Editor.CanRedo;
            commandManager[typeof(PasteCommand)].Enabled = ServiceManager.Editor.CanPaste;
            commandManager[typeof(CutCommand)].Enabled = true;
            commandManager[typeof(CopyCommand)].Enabled = true;
        }

        private bool _firstActivation = true;

        // Override OnActivated to ensure that this form appears in the taskbar when activated
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (!ShowInTaskbar)
            {
                ShowInTaskbar = true;
            }

            if (_firstActivation)
            {
                _firstActivation = false;
                ResizeErrorTextColumnInListView();
                ServiceManager.CommandManager[typeof(KillProcessCommand)].Enabled = false;
            }
        }

        internal void CompileAndRun(bool allFiles, string outputFilename, CompileType compileType, bool run)
        {
            ServiceManager.Application.StatusText = "Starting build";

            if (allFiles)
            {
                foreach (IEditor editor in ServiceManager.EditorContainer)
                {
                    editor.ClearErrors();
                }
            }
            else
            {
                ServiceManager.Editor.ClearErrors();
            }

            ILanguage language = null;

            // See of any of the files have a different type
            if (allFiles)
            {
                ILanguage currentType = null;

                foreach (IEditor editor in ServiceManager.EditorContainer)
                {
                    if (currentType == null)
                    {
                        currentType = editor.Language;
                    }
                    else if (currentType.GetType() != editor.Language.GetType())
                    {
                        string description = "";

                        foreach (IEditor e2 in ServiceManager.EditorContainer)
                        {
                            description += string.Format("{0}: {1}\n", e2.FileInfo.Name, e2.Language.Name);
                        }

                        Util.ShowErrorMessageBox("When you Start All, all non-aspx snippets must be of the same language.  The snippets and their types follow:\n\n{0}", description);
                        return;
                    }
                }

                if (currentType == null)
                {
                    // no files
                    allFiles = false;
                }
                else
                {
                    language = currentType;
                }
            }
            else
            {
                language = ServiceManager.Editor.Language;
            }

            // Clear indicators
            lvErrors.Items.Clear();
            txtOutput.Text = "";

            string tempAssemblyCodeFilename;

            if (run && ServiceManager.Settings.UseCustomAssemblyName)
            {
                tempAssemblyCodeFilename = ServiceManager.Settings.CustomAssemblyName;
            }
            else if (outputFilename == null)
            {
                // Use a default assembly name
                tempAssemblyCodeFilename = "output";

                // Create a new temporary folder
                tempAssemblyCodeFilename = Path.Combine(CompilerUtil.GetNewCompileFolder(), tempAssemblyCodeFilename);
            }
            else
            {
                tempAssemblyCodeFilename = outputFilename;
            }

            tempAssemblyCodeFilename = Path.ChangeExtension(tempAssemblyCodeFilename, (compileType == CompileType.Dll) ? "dll" : "exe");

            string compileFolder = CompilerUtil.GetNewCompileFolder();

            if (compileFolder == null)
            {
                // msgbox
                MessageBox.Show("A temporary folder required for compilation could not be created. Aborting.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Create a source file for the project
            string[] code;

            if (!allFiles)
            {
                code = new string[] { CompilerUtil.CreateCodeFile(ServiceManager.Editor, compileFolder) };
            }
            else
            {
                code = CompilerUtil.CreateCodeFiles(compileFolder);
            }

            // Compile it
            CompileResults results = language.Compile(compileType, tempAssemblyCodeFilename, ServiceManager.Settings.References.ToStringArray(), code, ServiceManager.Settings.GenerateDebugSymbols);

            ServiceManager.Application.StatusText = "Build " + (results.Errors.HasErrors ? "failed" : "succeeded");

            // Check to see if we have any errors to display
            if (results.Errors.HasErrors || results.Errors.HasWarnings)
            {
                DisplayCompileErrors(results.Errors);

                // and switch to the errors tab
                if (results.Errors.HasErrors)
                {
                    bottomTabControl.SelectedTab = bottomTabControl.TabPages[0];
                    ServiceManager.Settings.ShowErrorsOutput = true;
                    return;
                }
            }

            if (!run)
            {
                return;
            }

            // Display any output returned by the compilation
            if (results.Output.Count > 0)
            {
                // Since this *could* be a large amount of data (depending on what the code generates), we use a StringBuilder
                StringBuilder sb = new StringBuilder();

                foreach (string output in results.Output)
                {
                    sb.Append(output).Append("\r\n");
                }

                txtOutput.Text = sb.ToString();
            }

            // Force the runtime if necessary
            if (ServiceManager.Settings.ForceRuntime)
            {
                string cur = string.Format("v{0}.{1}.{2}", Environment.Version.Major, Environment.Version.Minor, Environment.Version.Build);

                if (ServiceManager.Settings.ForcedRuntimeVersion != cur)
                {
                    // Get the directory in which the config files are stored
                    string configDir = Path.Combine(Application.StartupPath, "ConfigFiles");

                    // Get the file name for the forced config file
                    string forcedConfigFilename = Path.Combine(configDir, ServiceManager.Settings.ForcedRuntimeVersion + ".config");

                    string outputAssemblyConfigFilename = tempAssemblyCodeFilename + ".config";

                    // Does the config file exist?
                    if (!File.Exists(forcedConfigFilename))
                    {
                        Util.ShowErrorMessageBox("Cannot force the runtime version '{0}' since the file '{1}' does not exist.", ServiceManager.Settings.ForcedRuntimeVersion, forcedConfigFilename);
                    }
                    else
                    {
                        try
                        {
                            // Copy it beside the program, over the copy of an earlier run under the same name
                            File.Copy(forcedConfigFilename, outputAssemblyConfigFilename, true);
                        }
                        catch (Exception err)
                        {
                            Util.ShowErrorMessageBox("An error occured while copying the config file '{0}'.  Please ensure this config file exists.\n\n{1}", forcedConfigFilename, err.Message);
                        }
                    }
                }
            }

            // Now attempt executing the program (or, actually, run whatever program we compiled).

            try
            {
                string commandPrompt = Environment.GetEnvironmentVariable("comspec");
                string commandPromptArguments = "/k " + '"' + tempAssemblyCodeFilename + '"';

                // Without a Windows command prompt (Mono on Unix) the shell runs the program.
                if (commandPrompt == null)
                {
                    commandPrompt = "/bin/sh";
                    commandPromptArguments = "-c \"mono \\\"" + tempAssemblyCodeFilename + "\\\"\"";
                }

                string startupFilename = ServiceManager.Settings.RunFromCommandPrompt ? commandPrompt : tempAssemblyCodeFilename;
                string arguments = ServiceManager.Settings.RunFromCommandPrompt ? commandPromptArguments : "";

                // The references go beside the compiled program, which also runs in its folder.
                CompilerUtil.CopyReferences(new FileInfo(tempAssemblyCodeFilename).Directory);

                ProcessStartInfo psi = new ProcessStartInfo(startupFilename);
                psi.WorkingDirectory = Path.GetDirectoryName(tempAssemblyCodeFilename);
                psi.Arguments = arguments;

                // If necessary, redirect output
                if (ServiceManager.Settings.RedirectOutput)
                {
                    psi.RedirectStandardOutput = true;
                    psi.UseShellExecute = false;
                }

                // Start the process
                _runningProcess = Process.Start(psi);

                if (ServiceManager.Settings.RedirectOutput)
                {
                    // Read all the output and display it
                    txtOutput.AppendText(_runningProcess.StandardOutput.ReadToEnd());
                    _runningProcess.WaitForExit();

                    // Switch the output tab
                    bottomTabControl.SelectedTab = bottomTabControl.TabPages[1];
                    ServiceManager.Settings.ShowErrorsOutput = true;
                }
                else
                {
                    _runningProcess.SynchronizingObject = this;
                    _runningProcess.EnableRaisingEvents = true;
                    _runningProcess.Exited += new EventHandler(RunningProcess_Exited);
                    ServiceManager.CommandManager[typeof(KillProcessCommand)].Enabled = true;
                }
            }
            catch (Exception err)
            {
                Util.ShowErrorMessageBox("Error while trying to start '{0}':\n\n{1} ", tempAssemblyCodeFilename, err.Message);
            }
        }

        /// <summary>
        /// Sets the text in this forms StatusBar's first panel to text and replaces any placeholders
        /// in the string text with the contents of the objects in the args array
        /// ( this method simply calls string.Fromat( text, args ) and assigns the
        /// result to the toolStripStatusLabel )
        /// </summary>
        /// <param name="text">the text to set the StatusBar's first panel to</param>
        /// <param name="args">an array of objects to insert in to the string</param>
        public void SetStatusBarText(string text, params object[] args)
        {
            toolStripStatusLabel.Text = string.Format(text, args);
        }

        #region Error Displaying

        /// <summary>
        /// This method displays the compile errors in the error list-
        /// it does not check for errors, just displays the given errors
        /// </summary>
        /// <param name="errors">A collection of compile errors</param>
        private void DisplayCompileErrors(System.CodeDom.Compiler.CompilerErrorCollection errors)
        {
            CodeTabPage selectedTabPage = tabControl.SelectedTab;

            foreach (System.CodeDom.Compiler.CompilerError error in errors)
            {
                string fileName = Path.GetFileName(error.FileName);
                string text = selectedTabPage.Text;
                int snippet = tabControl.TabPages.IndexOf(selectedTabPage);

                // If the file is our temporary output file, then the mapping between temporary file names
                // and the tab index should be used.

                if (fileName != null)
                {
                    try
                    {
                        snippet = int.Parse(fileName);
                        IEditor editor = ServiceManager.EditorContainer[snippet];

                        if (editor != null)
                        {
                            text = editor.FileInfo.Name;
                            editor.AddError(error.Line, error.Column, error.ErrorText, error.IsWarning);
                        }
                    }
                    catch
                    {
                    }
                }

                // Create a ListView item for this error
                ErrorListViewItem item = new ErrorListViewItem(snippet, text, error);

                item.ImageIndex = error.IsWarning ? 1 : 0;

                // Add the error
                lvErrors.Items.Add(item);
            }
        }

        #endregion

        // Occurs when the mouse button is released over the errors listed in lvErrors
        private void lvErrors_MouseUp(object sender, MouseEventArgs e)
        {
            if (lvErrors.SelectedItems.Count == 0)
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                errorsContextMenu.Show(lvErrors, lvErrors.PointToClient(Control.MousePosition));
                return;
            }

            // find corresponding snippet and switch to it.  This code also sets the focus on the
            // appropriate text if it still exists

            try
            {
                ErrorListViewItem item = (ErrorListViewItem)lvErrors.SelectedItems[0];

                tabControl.SelectedIndex = item.SnippetIndex;

                System.CodeDom.Compiler.CompilerError error = item.CompilerError;

                if (error.Line < 0)
                {
                    return;
                }

                IEditor editor = ServiceManager.Editor;

                int offset = editor.GetOffset(error.Line, error.Column);

                editor.TemporarilyHighlightWord(SystemColors.HighlightText, SystemColors.Highlight, TimeSpan.FromMilliseconds(500), offset);

                editor.Select(offset, 0, true);

                tabControl.SelectedTab.Focus();
            }
            catch
            {
            }
        }

        private void ConnectEditor(IEditor editor)
        {
            if (editor != null)
            {
                editor.SelectionChanged += new EventHandler(Editor_SelectionChanged);
                SetLineColPanels();
                SetDocumentStateMenus();
            }
        }

        private void DisconnectEditor(IEditor editor)
        {
            if (editor != null)
            {
                editor.SelectionChanged -= new EventHandler(Editor_SelectionChanged);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Settings settings = ServiceManager.Settings;

            if (e.CloseReason == CloseReason.UserClosing && settings.MinimizeToTrayOnClose && WindowState != FormWindowState.Minimized)
            {
                e.Cancel = true;
                SaveSettings();
                WindowState = FormWindowState.Minimized;
                base.OnFormClosing(e);
                return;
            }

            if (!ServiceManager.EditorContainer.CloseAll())
            {
                e.Cancel = true;
                base.OnFormClosing(e);
                return;
            }

            switch (WindowState)
            {
                case FormWindowState.Maximized:
                    settings.OutputPanelHeight = bottomTabControl.Height;
                    break;
                case FormWindowState.Normal:
                    settings.FormSize = Size;
                    settings.OutputPanelHeight = bottomTabControl.Height;
                    break;
            }

            settings.WindowIsMaximized = WindowState == FormWindowState.Maximized;
            settings.ShowErrorsOutput = bottomTabControl.Visible;
            settings.WindowLocation = Location;

            // Delete the temporary compile folder
            Util.DeleteTempCompileFolder();

            // Only save the settings if the user is requesting us to close
            if (e.CloseReason == CloseReason.UserClosing)
            {
                SaveSettings();
            }

            base.OnFormClosing(e);
        }

        private void SaveSettings()
        {
            ServiceManager.Settings.Save();
            Properties.Settings.Default.Save();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (WindowState == FormWindowState.Minimized && ServiceManager.Settings.MinimizeToTray)
            {
                Visible = false;
                return;
            }

            ResizeErrorTextColumnInListView();
        }

        private void ResizeErrorTextColumnInListView()
        {
            lvErrors.Columns[0].Width = lvErrors.Width - lvErrors.Columns[1].Width - lvErrors.Columns[2].Width - lvErrors.Columns[3].Width - 5;
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            ShowForm();
        }

        private void SetLineColPanels()
        {
            DocumentSelection selection = ServiceManager.Editor.Selection;

            lineStatusStripLabel.Text = "Ln " + (selection.StartPosition.Line + 1);
            colStatusStripLabel.Text = "Col " + (selection.StartPosition.Character + 1);
        }

        private void ContextMenuHandler(object sender, EventArgs e)
        {
            IEditor efile = ((CodeTabPageContextMenu)((ToolStripDropDownItem)sender).Owner).TabPage;

            if( efile == null )
            {
                return;
            }

            switch (((ToolStripMenuItem)sender).Text.Replace("&", ""))
            {
                case "Save":
                    efile.Save();
                    break;
                case "Save As...":
                    efile.SaveAs();
                    break;
                case "Close":
                    efile.Close();
                    break;
            }
        }

        private void tabControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                tabControlContextMenu.TabPage = tabControl.GetTabPageAtPoint(e.X, e.Y);
                tabControlContextMenu.Show(tabControl, new Point(e.X, e.Y));
            }
        }

        #endregion
        #region IApplication Members

        void IApplication.KillSnippetProcess()
        {
            if (_runningProcess != null && !_runningProcess.HasExited)
            {
                _runningProcess.Kill();
                _runningProcess.Close();
            }

            ServiceManager.CommandManager[typeof(KillProcessCommand)].Enabled = false;
        }

        private void RunningProcess_Exited(object sender, EventArgs e)
        {
            ServiceManager.CommandManager[typeof(KillProcessCommand)].Enabled = false;
        }

        private void ShowForm()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Visible = true;
                WindowState = FormWindowState.Normal;
            }
            else
            {
                Activate();
            }
        }

        private void HandleChangedSetting(string settingName)
        {
            switch ((SettingName)Enum.Parse(typeof(SettingName), settingName))
            {
                case SettingName.ErrorFontName:
                case SettingName.ErrorFontSize:
                case SettingName.OutputFontName:
                case SettingName.OutputFontSize:
                    SetFontInfo();
                    break;
            }
        }

        private void UserSettings_ValueChanged(object sender, SettingValueChangedEventArgs e)
        {
            switch ((SettingName)Enum.Parse(typeof(SettingName), e.SettingName))
            {

                case SettingName.MinimizeToTray:
                    notifyIcon.Visible = ServiceManager.Settings.MinimizeToTray;
                    break;

                case SettingName.MultiRowTabs:
                    tabControl.Multiline = ServiceManager.Settings.MultiRowTabs;
                    break;
            }
        }

        IEditor _lastEditor;

        private void EditorContainer_SelectedEditorChanged(object sender, EventArgs e)
        {
            // select the tab and show the editor view
            DisconnectEditor(_lastEditor);

            ConnectEditor(ServiceManager.Editor);
            _lastEditor = ServiceManager.Editor;

            if (tabControl.SelectedTab != null)
            {
                tabControl.SelectedTab.Focus();
            }

            // Enable/Disable based on whether there is now an active editor
            SetDocumentMenus();
        }

        private void EditorContainer_EditorClosing(object sender, EditorEventArgs e)
        {
            lvErrors.Focus();
        }

        private void EditorContainer_EditorClosed(object sender, EditorEventArgs e)
        {
            if (ServiceManager.EditorContainer.Count == 0)
            {
                SetDocumentMenus();
            }
        }

        private void Editor_SelectionChanged(object sender, EventArgs e)
        {
            SetDocumentStateMenus();
            SetLineColPanels();
        }

        string IApplication.StatusText
        {
            get { return toolStripStatusLabel.Text; }
            set { toolStripStatusLabel.Text = value; }
        }

        IToolBarCollection IApplication.ToolBars
        {
            get { return this.toolStripContainer; }
        }

        Font IApplication.Font
        {
            get { return this.Font; }
        }

        IMenu IApplication.EditorContextMenu
        {
            get { return this.editorContextMenu; }
        }

        Form IApplication.MainForm
        {
            get { return this; }
        }

        IMenu IApplication.MainMenu
        {
            get { return this.mainMenuStrip; }
        }

        void IApplication.ShowOptions()
        {
            using (OptionsForm form = new OptionsForm())
            {
                form.ShowDialog();
            }
        }

        void IApplication.ShowOptions(string pageName)
        {
            using (OptionsForm form = new OptionsForm())
            {
                form.ShowDialog(pageName);
            }
        }

        private void EditorContainer_FileLoaded(object sender, EditorEventArgs e)
        {
            ConnectEditor(e.Editor);
            SetDocumentMenus();
        }

        #endregion

        /// <summary>
        /// Called when an item is clicked on the output context menu
        /// </summary>
        private void ContexMenuHandler(object sender, EventArgs e)
        {
            switch (((MenuItem)sender).Text)
            {
                case "Copy":
                    txtOutput.Copy();
                    break;

                case "Select All":
                    txtOutput.SelectAll();
                    break;
            }
        }

        private void outputContextMenu_Popup(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event handler for ToolBarCollection.ToolBarAdded event
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void ToolBars_ToolBarAdded(object sender, ToolBarEventArgs e)
        {
            IMenu viewMenu = ((IApplication)this).MainMenu.MenuItems["&View"];
            IMenu toolBarMenu = viewMenu.MenuItems["&Toolbars"];

            toolBarMenu.AddMenuItem(new ToolBarMenuCommand(e.ToolBar));
        }

        ToolStripRenderer _toolStripRenderer;

        ToolStripRenderer IApplication.ToolStripRenderer
        {
            get { return _toolStripRenderer; }
        }

        ClipboardChangeNotifier _clipboardChangeNotifier;

        #region Errors Grid Context Menu

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvErrors.SelectedItems.Count > 0)
            {
                Clipboard.SetDataObject(lvErrors.SelectedItems[0].Text);
            }
        }

        #endregion
    }
}
