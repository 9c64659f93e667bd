/*
 * Edits the assemblies that builds reference. The upper list holds the current references; the
 * lower one offers the assemblies of the framework and registered assembly folders, and Browse
 * adds any other file. OK replaces the references in the settings, loads them and rebuilds the
 * IntelliSense type cache from them; Cancel leaves everything as it was.
 */
using System;
using System.IO;
using System.Windows.Forms;

using qualenex.SnippetCompiler.Configuration;
using qualenex.SnippetCompiler.IntelliSense;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Forms
{
	/// <summary>
	/// The upper list is a working copy. Add, Browse and Remove change only the list, and the
	/// settings are touched only on OK. OnLoad fills both lists. Add, double-click and Browse all
	/// go through AddReference, which skips paths already listed. OK replaces the stored
	/// collection, reloads the assemblies, rebuilds the IntelliSense cache in that order, and then
	/// closes.
	/// </summary>
	public class ReferencesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblReferences;
		private System.Windows.Forms.ListBox lstReferences;
		private System.Windows.Forms.Button cmdRemove;
		private System.Windows.Forms.Label lblAvailable;
		private System.Windows.Forms.ListView lvAvailable;
		private System.Windows.Forms.ColumnHeader columnName;
		private System.Windows.Forms.ColumnHeader columnPath;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Button cmdBrowse;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

		public ReferencesForm()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			foreach (string reference in ServiceManager.Settings.References)
			{
				lstReferences.Items.Add(reference);
			}

			// Column 0 holds the file name and column 1 the full path, and cmdAdd_Click reads the
			// path from SubItems[1].
			foreach (FileInfo file in PathUtil.GetReferencesAssemblies())
			{
				ListViewItem item = new ListViewItem(new string[] { file.Name, file.FullName });
				lvAvailable.Items.Add(item);
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblReferences = new System.Windows.Forms.Label();
			this.lstReferences = new System.Windows.Forms.ListBox();
			this.cmdRemove = new System.Windows.Forms.Button();
			this.lblAvailable = new System.Windows.Forms.Label();
			this.lvAvailable = new System.Windows.Forms.ListView();
			this.columnName = new System.Windows.Forms.ColumnHeader();
			this.columnPath = new System.Windows.Forms.ColumnHeader();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdBrowse = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblReferences
			// 
			this.lblReferences.Location = new System.Drawing.Point(8, 8);
			this.lblReferences.Name = "lblReferences";
			this.lblReferences.Size = new System.Drawing.Size(200, 16);
			this.lblReferences.TabIndex = 0;
			this.lblReferences.Text = "&References:";
			// 
			// lstReferences
			// 
			this.lstReferences.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lstReferences.HorizontalScrollbar = true;
			this.lstReferences.Location = new System.Drawing.Point(8, 26);
			this.lstReferences.Name = "lstReferences";
			this.lstReferences.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstReferences.Size = new System.Drawing.Size(400, 108);
			this.lstReferences.TabIndex = 1;
			// 
			// cmdRemove
			// 
			this.cmdRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdRemove.Location = new System.Drawing.Point(416, 26);
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.Size = new System.Drawing.Size(75, 23);
			this.cmdRemove.TabIndex = 2;
			this.cmdRemove.Text = "Re&move";
			this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
			// 
			// lblAvailable
			// 
			this.lblAvailable.Location = new System.Drawing.Point(8, 144);
			this.lblAvailable.Name = "lblAvailable";
			this.lblAvailable.Size = new System.Drawing.Size(200, 16);
			this.lblAvailable.TabIndex = 3;
			this.lblAvailable.Text = "A&vailable assemblies:";
			// 
			// lvAvailable
			// 
			this.lvAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lvAvailable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnName, this.columnPath });
			this.lvAvailable.FullRowSelect = true;
			this.lvAvailable.HideSelection = false;
			this.lvAvailable.Location = new System.Drawing.Point(8, 162);
			this.lvAvailable.Name = "lvAvailable";
			this.lvAvailable.Size = new System.Drawing.Size(400, 200);
			this.lvAvailable.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvAvailable.TabIndex = 4;
			this.lvAvailable.View = System.Windows.Forms.View.Details;
			this.lvAvailable.DoubleClick += new System.EventHandler(this.cmdAdd_Click);
			// 
			// columnName
			// 
			this.columnName.Text = "Name";
			this.columnName.Width = 180;
			// 
			// columnPath
			// 
			this.columnPath.Text = "Path";
			this.columnPath.Width = 300;
			// 
			// cmdAdd
			// 
			this.cmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdAdd.Location = new System.Drawing.Point(416, 162);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(75, 23);
			this.cmdAdd.TabIndex = 5;
			this.cmdAdd.Text = "&Add";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdBrowse
			// 
			this.cmdBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdBrowse.Location = new System.Drawing.Point(416, 192);
			this.cmdBrowse.Name = "cmdBrowse";
			this.cmdBrowse.Size = new System.Drawing.Size(75, 23);
			this.cmdBrowse.TabIndex = 6;
			this.cmdBrowse.Text = "&Browse...";
			this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.Location = new System.Drawing.Point(334, 372);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 7;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(416, 372);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 8;
			this.cmdCancel.Text = "Cancel";
			// 
			// ReferencesForm
			// 
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(500, 404);
			this.Controls.Add(this.lblReferences);
			this.Controls.Add(this.lstReferences);
			this.Controls.Add(this.cmdRemove);
			this.Controls.Add(this.lblAvailable);
			this.Controls.Add(this.lvAvailable);
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.cmdBrowse);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MinimizeBox = false;
			this.Name = "ReferencesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "References";
			this.ResumeLayout(false);
		}
		#endregion

		private void AddReference(string filename)
		{
			// A path counts as a duplicate only when it is an equal string already in the list, so
			// a path can appear at most once.
			if (!lstReferences.Items.Contains(filename))
			{
				lstReferences.Items.Add(filename);
			}
		}

		private void cmdAdd_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in lvAvailable.SelectedItems)
			{
				AddReference(item.SubItems[1].Text);
			}
		}

		private void cmdBrowse_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "Assemblies (*.dll, *.exe)|*.dll;*.exe|All Files (*.*)|*.*";
				dialog.Multiselect = true;
				dialog.Title = "Add Reference";

				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					foreach (string filename in dialog.FileNames)
					{
						AddReference(filename);
					}
				}
			}
		}

		private void cmdRemove_Click(object sender, EventArgs e)
		{
			// The selection is copied to an array first, because removing items changes
			// SelectedItems while it would be enumerated.
			object[] selected = new object[lstReferences.SelectedItems.Count];
			lstReferences.SelectedItems.CopyTo(selected, 0);
			foreach (object item in selected)
			{
				lstReferences.Items.Remove(item);
			}
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			ReferencesCollection references = ServiceManager.Settings.References;
			// Clear followed by AddRange makes the stored references exactly the list's items in
			// the list's order. An empty list leaves no references.
			references.Clear();
			references.AddRange(lstReferences.Items);

			// The wait cursor is set on this form only and is reset after both loads return.
			Cursor = Cursors.WaitCursor;
			AssemblyManager.LoadReferences();
			IntelliSenseUtil.LoadTypeCache(true);
			Cursor = Cursors.Default;

			// Cancel needs no handler, because cmdCancel's DialogResult closes the dialog with the
			// settings untouched.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
