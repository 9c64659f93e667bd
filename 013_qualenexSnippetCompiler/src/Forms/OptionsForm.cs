/*
 * Options dialog that builds its page tree from the settings controls registered with the settings
 * manager and shows the chosen page beside the tree. On load, each registered control type is
 * created, placed under a node path taken from its '|'-separated text, and initialized. Selecting
 * a node swaps that node's control into the content panel. ShowDialog with a page path selects
 * that page once loading is done, and OK saves every loaded page before closing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.Controls;
using qualenex.SnippetCompiler.IntelliSense;
using qualenex.SnippetCompiler.Services;


namespace qualenex.SnippetCompiler.Forms {
	internal class OptionsForm : Form {
        #region System Generated
        private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdHelp;
		private System.Windows.Forms.Panel contentPanel;
		private System.Windows.Forms.TreeView settingsTreeView;
        private Button button1;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private Container components = null;
        #endregion

        #region Construction and Initialization

        /// <summary>
        /// Holds every page created in OnLoad, in registration order. OK calls Save on each of
        /// them, including pages the user never opened.
        /// </summary>
        private ArrayList	_loadedControls = new ArrayList();
		/// <summary>
		/// Set by ShowDialog(string) before the form loads; null means no page is preselected.
		/// </summary>
		private string _pageToSelect;

		public OptionsForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);

            foreach (SettingsManager.SettingsControlEntry entry in ServiceManager.SettingsManager.ControlEntries)
            {
                // Each registered type needs a parameterless constructor, or CreateInstance
                // throws. A type that is not both an ISettingsControl and a Control is skipped.
                ISettingsControl ctrl = Activator.CreateInstance(entry.ControlType) as ISettingsControl;

				if (ctrl != null && ctrl is System.Windows.Forms.Control) {
					// For Text "A|B", the loop finds or creates node A at the root, then finds or
					// creates B under A, and gives the control to B if B is newly created.
					string[] pathParts = entry.Text.Split('|');
					TreeNodeCollection nodes = settingsTreeView.Nodes;

					for (int x=0; x<pathParts.Length; x++) {
						string s = pathParts[x];
						bool found = false;

						foreach (TreeNode tn in nodes) {
							// Matching ignores case, so "build" and "Build" share one node.
							if (tn.Text.ToLower() == s.ToLower()) {
								nodes = tn.Nodes;
								found = true;
								break;
							}
						}

						if (!found) {
							// Nodes start without a control. Grouping nodes keep null, which the
							// AfterSelect handler shows as an empty panel.
							SettingsTreeNode newNode = new SettingsTreeNode(null, s);
							nodes.Add(newNode);

							if (x == pathParts.Length-1) {
								newNode.Control = (Control)ctrl;
							} else {
								nodes = newNode.Nodes;
							}
						}
					}

					// ServiceManager.Instance is passed to the page as its service container.
					ctrl.Initialize(ServiceManager.Instance);
                    ((System.Windows.Forms.Control)ctrl).Dock = DockStyle.Top;
					_loadedControls.Add(ctrl);
				}
			}

			// Selection must wait until the tree is built, which is why it runs at the end of
			// OnLoad rather than in ShowDialog.
			if (_pageToSelect != null) {
				SetPage();
			}
		}

		/// <summary>
		/// Stores the path and then shows the form modally; OnLoad runs inside ShowDialog and reads
		/// the path.
		/// </summary>
		public void ShowDialog(string pageToSelect)
		{
			_pageToSelect = pageToSelect;
			ShowDialog();
		}

		private void SetPage()
		{
			TreeNodeCollection nodes = settingsTreeView.Nodes;
			TreeNode nodeToActivate = null;

			// Uses the same path syntax as the registration text and matches each level without
			// regard to case. For example, "General" selects the root node with that text.
			string[] navigationParts = _pageToSelect.Split('|');
			
			foreach (string s in navigationParts)
			{
				bool partFound = false;

				foreach (TreeNode n in nodes)
				{
					if (n.Text.ToLower() == s.ToLower())
					{
						nodeToActivate = n;
						nodes = n.Nodes;

						partFound = true;

						break;
					}
				}

				// If a part is missing at any level, a warning is shown and the tree selection is
				// left unchanged.
				if (!partFound)
				{
					string message = string.Format("Could not find the '{0}' page.", s);
					MessageBox.Show(message, "Set Options Page", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}

			// Setting SelectedNode raises AfterSelect, which puts the page's control into the
			// content panel.
			settingsTreeView.SelectedNode = nodeToActivate;
		}

		#endregion

		#region Private Members

		private void cmdOK_Click(object sender, EventArgs e)
		{
			Settings settings = ServiceManager.Settings;

			// Every page saves before the IntelliSense check, so a ShowMethodInformation value
			// that was just switched on is seen here.
			foreach (ISettingsControl control in _loadedControls) control.Save();

			// Method information is loaded only when the option is on and it is not loaded yet.
			// The wait cursor is shown during the load.
			if (settings.ShowMethodInformation && (!IntelliSenseUtil.IsLoaded)) {
                Cursor = Cursors.WaitCursor;
				IntelliSenseUtil.LoadMethodInformation();
                Cursor = Cursors.Default;
			}

			// Cancel needs no handler, because its DialogResult closes the dialog without any Save
			// calls.
			Close();
		}
		#endregion

        #region More System Generated Code
        /// <summary>
        /// A tree node that carries the settings page to show when it is selected; the page is null
        /// for grouping nodes.
        /// </summary>
        class SettingsTreeNode : TreeNode {
			public Control Control;

			public SettingsTreeNode(Control control, string text) : base(text) {
				Control = control;
			}
		}



		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				foreach (Control control in _loadedControls) control.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.settingsTreeView = new System.Windows.Forms.TreeView();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(410, 292);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(326, 292);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdHelp.Enabled = false;
            this.cmdHelp.Location = new System.Drawing.Point(8, 292);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.Size = new System.Drawing.Size(75, 23);
            this.cmdHelp.TabIndex = 3;
            this.cmdHelp.Text = "Help";
            // 
            // contentPanel
            // 
            this.contentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.contentPanel.AutoScroll = true;
            this.contentPanel.Location = new System.Drawing.Point(160, 8);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(326, 276);
            this.contentPanel.TabIndex = 5;
            // 
            // settingsTreeView
            // 
            this.settingsTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.settingsTreeView.HideSelection = false;
            this.settingsTreeView.Location = new System.Drawing.Point(8, 8);
            this.settingsTreeView.Name = "settingsTreeView";
            this.settingsTreeView.Size = new System.Drawing.Size(144, 276);
            this.settingsTreeView.TabIndex = 4;
            this.settingsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.settingsTreeView_AfterSelect);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(172, 40);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            // 
            // OptionsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(494, 326);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.settingsTreeView);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdHelp);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);

        }
		#endregion
        #endregion
        private void settingsTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // The cast holds because OnLoad adds only SettingsTreeNode instances to the tree.
            SettingsTreeNode node = (SettingsTreeNode)e.Node;
            // Clearing detaches the previous page without disposing it, so its edits remain for
            // Save.
            contentPanel.Controls.Clear();
            Control nodeControl = node.Control;
            if (nodeControl != null) contentPanel.Controls.Add(nodeControl);
        }

	}
}
