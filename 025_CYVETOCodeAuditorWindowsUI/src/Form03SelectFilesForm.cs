/*
 * Wizard page where the user chooses what the current job scans. Each time the page becomes
 * visible, the list is rebuilt from the job's paths: one row per path, its check box showing
 * whether the path is enabled. Ticking a row enables the path, Add and Edit open the path dialog
 * (Form03SelectFilesPathToScanForm) for a new or the selected path, and Delete removes the
 * selected path after asking. Every change is saved through the application at once. Next needs
 * at least one enabled path and moves on to the rules page; Back returns to the job page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVETO.CodeAuditor.Business;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.CodeAuditor.WindowsUI
{
	public class Form03SelectFilesForm : BaseForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblPaths;
		private System.Windows.Forms.ListView pathsListView;
		private System.Windows.Forms.ColumnHeader locationColumnHeader;
		private System.Windows.Forms.ColumnHeader typeColumnHeader;
		private System.Windows.Forms.ColumnHeader subFoldersColumnHeader;
		private System.Windows.Forms.ColumnHeader exclusionColumnHeader;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Button editButton;
		private System.Windows.Forms.Button deleteButton;
		private System.Windows.Forms.Label pathsCountLabel;

		/// <summary>
		/// Paths of the current job in the order of the list rows; rebuilt with the rows.
		/// </summary>
		private List<CYVETO.CodeAuditor.Business.Path> m_paths = new List<CYVETO.CodeAuditor.Business.Path>();

		/// <summary>
		/// Set while the rows are being filled, so the check handler does not write the boxes
		/// back to the paths.
		/// </summary>
		private bool isFilling = false;

		private static Form03SelectFilesForm this_form;

		/// <summary>
		/// Creates the form on first access and returns the same instance afterwards.
		/// </summary>
		public static Form03SelectFilesForm GetForm03SelectFilesForm
		{
			get
			{
				if (this_form == null)
				{
					this_form = new Form03SelectFilesForm();
				}
				return this_form;
			}
		}

		private Form03SelectFilesForm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblPaths = new System.Windows.Forms.Label();
			this.pathsListView = new System.Windows.Forms.ListView();
			this.locationColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.typeColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.subFoldersColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.exclusionColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.addButton = new System.Windows.Forms.Button();
			this.editButton = new System.Windows.Forms.Button();
			this.deleteButton = new System.Windows.Forms.Button();
			this.pathsCountLabel = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(278, 354);
			// 
			// BaseCodeAuditorHeaderBar
			// 
			this.BaseCodeAuditorHeaderBar.BackColor = System.Drawing.Color.White;
			this.BaseCodeAuditorHeaderBar.Description = "Choose the folders, files, web output and Visual Studio\nsolutions or projects that this job scans.";
			this.BaseCodeAuditorHeaderBar.HeaderStyle = CYVETO.CodeAuditor.WindowsUI.CodeAuditorHeaderBar.Style.SmallHeader;
			this.BaseCodeAuditorHeaderBar.Title = "Select Files";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 341);
			// 
			// lblPaths
			// 
			this.lblPaths.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPaths.Location = new System.Drawing.Point(16, 108);
			this.lblPaths.Name = "lblPaths";
			this.lblPaths.Size = new System.Drawing.Size(420, 16);
			this.lblPaths.TabIndex = 0;
			this.lblPaths.Text = "&Paths to scan (tick the ones this job scans):";
			// 
			// pathsListView
			// 
			this.pathsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pathsListView.CheckBoxes = true;
			this.pathsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.locationColumnHeader,
			this.typeColumnHeader,
			this.subFoldersColumnHeader,
			this.exclusionColumnHeader});
			this.pathsListView.FullRowSelect = true;
			this.pathsListView.HideSelection = false;
			this.pathsListView.Location = new System.Drawing.Point(16, 128);
			this.pathsListView.MultiSelect = false;
			this.pathsListView.Name = "pathsListView";
			this.pathsListView.Size = new System.Drawing.Size(424, 184);
			this.pathsListView.TabIndex = 1;
			this.pathsListView.View = System.Windows.Forms.View.Details;
			this.pathsListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.pathsListView_ItemChecked);
			this.pathsListView.SelectedIndexChanged += new System.EventHandler(this.pathsListView_SelectedIndexChanged);
			this.pathsListView.DoubleClick += new System.EventHandler(this.pathsListView_DoubleClick);
			// 
			// locationColumnHeader
			// 
			this.locationColumnHeader.Text = "Location";
			this.locationColumnHeader.Width = 200;
			// 
			// typeColumnHeader
			// 
			this.typeColumnHeader.Text = "Type";
			this.typeColumnHeader.Width = 90;
			// 
			// subFoldersColumnHeader
			// 
			this.subFoldersColumnHeader.Text = "Subfolders";
			this.subFoldersColumnHeader.Width = 65;
			// 
			// exclusionColumnHeader
			// 
			this.exclusionColumnHeader.Text = "Exclude";
			this.exclusionColumnHeader.Width = 64;
			// 
			// addButton
			// 
			this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.addButton.Location = new System.Drawing.Point(452, 128);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(75, 23);
			this.addButton.TabIndex = 2;
			this.addButton.Text = "&Add...";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// editButton
			// 
			this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.editButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.editButton.Location = new System.Drawing.Point(452, 158);
			this.editButton.Name = "editButton";
			this.editButton.Size = new System.Drawing.Size(75, 23);
			this.editButton.TabIndex = 3;
			this.editButton.Text = "&Edit...";
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.deleteButton.Location = new System.Drawing.Point(452, 188);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(75, 23);
			this.deleteButton.TabIndex = 4;
			this.deleteButton.Text = "&Delete";
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// pathsCountLabel
			// 
			this.pathsCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pathsCountLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.pathsCountLabel.Location = new System.Drawing.Point(16, 318);
			this.pathsCountLabel.Name = "pathsCountLabel";
			this.pathsCountLabel.Size = new System.Drawing.Size(300, 16);
			this.pathsCountLabel.TabIndex = 5;
			// 
			// Form03SelectFilesForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(544, 389);
			this.Controls.Add(this.pathsCountLabel);
			this.Controls.Add(this.deleteButton);
			this.Controls.Add(this.editButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.pathsListView);
			this.Controls.Add(this.lblPaths);
			this.Name = "Form03SelectFilesForm";
			this.VisibleChanged += new System.EventHandler(this.Form03SelectFilesForm_VisibleChanged);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.BaseCodeAuditorHeaderBar, 0);
			this.Controls.SetChildIndex(this.lblPaths, 0);
			this.Controls.SetChildIndex(this.pathsListView, 0);
			this.Controls.SetChildIndex(this.addButton, 0);
			this.Controls.SetChildIndex(this.editButton, 0);
			this.Controls.SetChildIndex(this.deleteButton, 0);
			this.Controls.SetChildIndex(this.pathsCountLabel, 0);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Navigation

		protected override void OnBack()
		{
			CodeAuditorApplication.Instance.TrySave();
			Form02SelectJobForm form = Form02SelectJobForm.GetForm02SelectJobForm;
			DisplayForm(form);
		}

		/// <summary>
		/// A job with no enabled path has nothing to scan, so Next stays on this page for it.
		/// </summary>
		protected override void OnNext()
		{
			bool hasEnabledPath = false;
			foreach (CYVETO.CodeAuditor.Business.Path path in m_paths)
			{
				if (path.Enabled)
				{
					hasEnabledPath = true;
					break;
				}
			}
			if (!hasEnabledPath)
			{
				MessageBoxHelper.ShowWarning(this, "Please add and tick at least one path to scan.");
				return;
			}

			CodeAuditorApplication.Instance.TrySave();
			Form04RulesForm form = Form04RulesForm.GetForm04RulesForm;
			DisplayForm(form);
		}

		protected override void OnCancel()
		{
			CodeAuditorApplication.Instance.TrySave();
			base.OnCancel();
		}

		#endregion

		#region Paths list

		private void Form03SelectFilesForm_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.Visible)
			{
				return;
			}
			IsViewReportEnabled = true;
			fillPaths();
		}

		/// <summary>
		/// Rebuilds the rows from the current job's paths and selects the row at index, or the
		/// first row when index is out of range.
		/// </summary>
		private void fillPaths(int index)
		{
			isFilling = true;
			pathsListView.BeginUpdate();
			try
			{
				pathsListView.Items.Clear();
				m_paths.Clear();
				Job job = Job.GetCurrentJob();
				if (job != null)
				{
					m_paths.AddRange(job.Paths);
				}

				foreach (CYVETO.CodeAuditor.Business.Path path in m_paths)
				{
					ListViewItem item = new ListViewItem(path.PathLocation);
					item.SubItems.Add(getTypeName(path.PathType));
					item.SubItems.Add(path.ShouldSearchSubfolders ? "Yes" : "No");
					item.SubItems.Add(string.IsNullOrEmpty(path.PathException) ? string.Empty : path.PathException);
					item.Checked = path.Enabled;
					pathsListView.Items.Add(item);
				}
			}
			finally
			{
				pathsListView.EndUpdate();
				isFilling = false;
			}

			if (pathsListView.Items.Count > 0)
			{
				if (index < 0 || index >= pathsListView.Items.Count)
				{
					index = 0;
				}
				pathsListView.Items[index].Selected = true;
				pathsListView.Items[index].EnsureVisible();
			}
			updateButtons();
		}

		private void fillPaths()
		{
			fillPaths(0);
		}

		/// <summary>
		/// The name the path dialog gives each scan type.
		/// </summary>
		private static string getTypeName(PathTypes pathType)
		{
			switch (pathType)
			{
				case PathTypes.Folder:
					return "Folder";
				case PathTypes.Url:
					return "Folder and HTML";
				case PathTypes.File:
					return "Single File";
				case PathTypes.SingleUrl:
					return "File and HTML";
				case PathTypes.VSFile:
					return "Visual Studio";
			}
			return pathType.ToString();
		}

		private void updateButtons()
		{
			bool hasSelection = pathsListView.SelectedItems.Count > 0;
			editButton.Enabled = hasSelection;
			deleteButton.Enabled = hasSelection;

			int enabled = 0;
			foreach (CYVETO.CodeAuditor.Business.Path path in m_paths)
			{
				if (path.Enabled) enabled++;
			}
			pathsCountLabel.Text = string.Format("Total Enabled: {0} of {1}", enabled, m_paths.Count);
		}

		private void pathsListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			updateButtons();
		}

		/// <summary>
		/// A tick enables the row's path and an untick disables it; the change is saved at once.
		/// </summary>
		private void pathsListView_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (isFilling)
			{
				return;
			}
			m_paths[e.Item.Index].Enabled = e.Item.Checked;
			CodeAuditorApplication.Instance.TrySave();
			updateButtons();
		}

		private void pathsListView_DoubleClick(object sender, EventArgs e)
		{
			editPath();
		}

		#endregion

		#region Add, edit and delete

		/// <summary>
		/// The path dialog creates the new path in the current job when it closes with OK, and
		/// deletes it again when cancelled.
		/// </summary>
		private void addButton_Click(object sender, EventArgs e)
		{
			using (Form03SelectFilesPathToScanForm form = new Form03SelectFilesPathToScanForm())
			{
				form.IsEditMode = false;
				form.ShowInTaskbar = false;
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					CodeAuditorApplication.Instance.TrySave();
					// the new path is the job's last
					fillPaths(Job.GetCurrentJob().Paths.Count - 1);
				}
			}
		}

		private void editButton_Click(object sender, EventArgs e)
		{
			editPath();
		}

		/// <summary>
		/// Edit mode must be set before the path, because setting the path validates it in that
		/// mode. The dialog writes the changes into the path on OK and restores its type on Cancel.
		/// </summary>
		private void editPath()
		{
			if (pathsListView.SelectedItems.Count == 0)
			{
				return;
			}
			int index = pathsListView.SelectedItems[0].Index;
			using (Form03SelectFilesPathToScanForm form = new Form03SelectFilesPathToScanForm())
			{
				form.IsEditMode = true;
				form.CurrentPath = m_paths[index];
				form.ShowInTaskbar = false;
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					CodeAuditorApplication.Instance.TrySave();
				}
			}
			fillPaths(index);
		}

		/// <summary>
		/// Removes the selected path with the project rows stored for it, after the user agrees.
		/// </summary>
		private void deleteButton_Click(object sender, EventArgs e)
		{
			if (pathsListView.SelectedItems.Count == 0)
			{
				return;
			}
			int index = pathsListView.SelectedItems[0].Index;
			CYVETO.CodeAuditor.Business.Path path = m_paths[index];

			DialogResult result = MessageBoxHelper.ShowQuestion(this, "Do you want to remove this path from the current job?" + Environment.NewLine + path.PathLocation, MessageBoxButtons.YesNo);
			if (result != DialogResult.Yes)
			{
				return;
			}

			CodeAuditorDataSet.VSProjectDataTable vsProjects = CodeAuditorApplication.Instance.CodeAuditorDst.VSProject;
			foreach (CodeAuditorDataSet.VSProjectRow projectRow in vsProjects.Select("PathID = " + path.PathId))
			{
				projectRow.Delete();
			}
			path.Delete();
			CodeAuditorApplication.Instance.TrySave();

			// the row before the removed one is selected, or the first row
			fillPaths(index > 0 ? index - 1 : 0);
		}

		#endregion
	}
}
