/*
 * Lists the projects of the solution file at SlnPath and lets the user tick which ones to keep,
 * each row carrying a check box embedded in column 1. When there is more than one project, a bold
 * "Select All" row is inserted at index 0; its box drives all the rows, and it shows checked,
 * unchecked or indeterminate to reflect them. The caller sets SlnPath, IsSelectAll and
 * SelectedProjects before showing the dialog, Load fills the list, and GetSelectedProjects reads
 * the ticks back. The isUsersAction flag is cleared whenever code changes boxes, so the two
 * CheckedChanged handlers do not set each other off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CYVETO.Framework.WindowsUI;
using CYVETO.CodeAuditor.Business;
using System.IO;
using System.Text.RegularExpressions;
using Path = System.IO.Path;

namespace CYVETO.CodeAuditor.WindowsUI
{
	public class Form03SelectFilesSelectProjectsForm : CYVETO.Framework.WindowsUI.BaseForm
	{
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.ColumnHeader projectsColumnHeader;
		private System.Windows.Forms.ImageList heightControlImageList;
		private ListViewEx projectsListViewEx;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Project names to pre-tick on load when IsSelectAll is false; a null value ticks nothing.
		/// </summary>
		private ArrayList selectedProjects;
		/// <summary>
		/// When true, every row is ticked on load, including the Select All row.
		/// </summary>
		private bool isSelectAll;
		/// <summary>
		/// Starts true; it is false only while code is changing check boxes, so handlers ignore
		/// those changes.
		/// </summary>
		private bool isUsersAction = true;
		/// <summary>
		/// Read only in fillListView, so it must be set before the form loads; an unset or missing
		/// path gives an empty list.
		/// </summary>
		private string slnPath;

		public Form03SelectFilesSelectProjectsForm()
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
			this.components = new System.ComponentModel.Container();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.projectsColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.heightControlImageList = new System.Windows.Forms.ImageList(this.components);
			this.projectsListViewEx = new CYVETO.CodeAuditor.WindowsUI.ListViewEx();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cancelButton.CausesValidation = false;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Location = new System.Drawing.Point(422, 295);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 17;
			this.cancelButton.Text = "Cancel";
			// 
			// okButton
			// 
			this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Location = new System.Drawing.Point(342, 295);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 16;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// projectsColumnHeader
			// 
			this.projectsColumnHeader.Text = "Projects";
			this.projectsColumnHeader.Width = 396;
			// 
			// heightControlImageList
			// 
			this.heightControlImageList.ImageSize = new System.Drawing.Size(1, 14);
			this.heightControlImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// projectsListViewEx
			// 
			this.projectsListViewEx.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.projectsListViewEx.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.projectsColumnHeader,
            this.columnHeader1});
			this.projectsListViewEx.FullRowSelect = true;
			this.projectsListViewEx.GridLines = true;
			this.projectsListViewEx.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.projectsListViewEx.Location = new System.Drawing.Point(16, 24);
			this.projectsListViewEx.MultiSelect = false;
			this.projectsListViewEx.Name = "projectsListViewEx";
			this.projectsListViewEx.Size = new System.Drawing.Size(480, 256);
			this.projectsListViewEx.SmallImageList = this.heightControlImageList;
			this.projectsListViewEx.TabIndex = 16;
			this.projectsListViewEx.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Select";
			this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Form03SelectFilesSelectProjectsForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(512, 325);
			this.Controls.Add(this.projectsListViewEx);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form03SelectFilesSelectProjectsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Projects - CYVETO Code Auditor";
			this.Load += new System.EventHandler(this.Form03SelectFilesSelectProjectsForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult is OK, so the caller sees OK after this Close.
			this.Close();
		}

		private void Form03SelectFilesSelectProjectsForm_Load(object sender, System.EventArgs e)
		{
			// Add projects to the list view
			fillListView();
		}

		void newCheckBox_CheckedChanged(object sender, System.EventArgs e) 
		{
			// Since we are not using the click event of the input check box to perform checking is checked or not,
			// Need to set up a flag to indicate if this changed event handler is triggered by users or code.
			// Because, we only want to handle this event when the input checkbox click event is performed by users.
			// isUsersAction is an attribute to indicating this.
			if (isUsersAction == true) 
			{
				updateTopCheckBoxCheckState();
			}
		}

		private void updateTopCheckBoxCheckState() 
		{
			// A single project has no Select All row, so there is no top box to update.
			if (projectsListViewEx.Items.Count <= 1) return;
			bool isHasChecked = false;
			bool isHasUnChecked = false;
			// Starts at 1 to skip the Select All row; the loop stops as soon as both a ticked and
			// an unticked row have been seen.
			for(int i=1; i <= projectsListViewEx.Items.Count-1; i++) 
			{
				CheckBox checkBox = (CheckBox)projectsListViewEx.GetEmbeddedControl(1, i);
				if (checkBox != null ) 
				{
					if (checkBox.Checked == true) 
					{
						isHasChecked = true;
					}
					else 
					{
						isHasUnChecked = true;
					}
					if (isHasChecked == true && isHasUnChecked == true) 
					{
						break;
					}
				}
			}

			CheckBox checkBoxTop = (CheckBox)projectsListViewEx.GetEmbeddedControl(1, 0);
			// Cleared so that setting the top box does not run selectAllCheckBox_CheckedChanged
			// and push its state back onto every row; for example, one of three rows ticked gives
			// Indeterminate.
			isUsersAction = false;
			if (isHasChecked == true && isHasUnChecked == true) 
			{
				checkBoxTop.CheckState = CheckState.Indeterminate;
			}
			else if (isHasChecked == true && isHasUnChecked == false) 
			{
				checkBoxTop.CheckState = CheckState.Checked;
			}
			else if (isHasChecked == false && isHasUnChecked == true) 
			{
				checkBoxTop.CheckState = CheckState.Unchecked;
			}
			isUsersAction = true;
		}

		void addSelectAll() 
		{
			// Inserted at index 0 so project rows start at 1, which every loop that begins at i =
			// 1 relies on.
			ListViewItem topListViewItem = projectsListViewEx.Items.Insert(0, "Select All");
			topListViewItem.Font = new Font(topListViewItem.Font, FontStyle.Bold);
			CheckBox newCheckBox = newListViewCheckBox();
			newCheckBox.CheckedChanged += new  EventHandler(this.selectAllCheckBox_CheckedChanged);
			projectsListViewEx.AddEmbeddedControl(newCheckBox, 1, 0, DockStyle.None);
		}
		
		void selectAllCheckBox_CheckedChanged(object sender, System.EventArgs e) 
		{
			// Since we are not using the click event of the input check box to perform checking is checked or not,
			// Need to set up a flag to indicate if this changed event handler is triggered by users or code.
			// Because, we only want to handle this event when the input checkbox click event is performed by users.
			// isUsersAction is an attribute to indicating this.
			if (isUsersAction == false) return;

			// Cleared so that each row's change does not call updateTopCheckBoxCheckState while
			// the top box is being copied down.
			isUsersAction = false;
			for(int i=1; i <= projectsListViewEx.Items.Count-1; i++) 
			{
				CheckBox checkBox = (CheckBox)projectsListViewEx.GetEmbeddedControl(1, i);
				if (checkBox != null ) 
				{
					checkBox.Checked = ((CheckBox)sender).Checked;
				}
			}
			isUsersAction = true;
		}

		private void fillListView() 
		{
			ArrayList allProjects = GetAllProjects(slnPath);
			// The Select All row is added before the projects, so it takes index 0.
			if (allProjects.Count > 1) 
			{
				addSelectAll();
			}
			
			// add projects to the items collection and add associated checkbox in each row
			foreach(string projectName in allProjects) 
			{
				ListViewItem listViewItem = projectsListViewEx.Items.Add(projectName);
				CheckBox newCheckBox = newListViewCheckBox();
				newCheckBox.CheckedChanged += new  EventHandler(this.newCheckBox_CheckedChanged);

				// The box is placed by the item's own index, which is shifted by one when the
				// Select All row exists.
				projectsListViewEx.AddEmbeddedControl(newCheckBox, 1, listViewItem.Index, DockStyle.None);
			}

			// update the checked state for each check box in each row
			CheckBox checkBox;
			// This loop includes row 0, so the top box is ticked too; the flag keeps either
			// handler from running.
			if (isSelectAll == true) 
			{
				isUsersAction = false;
				foreach(ListViewItem listViewItem in projectsListViewEx.Items) 
				{
					checkBox = (CheckBox)projectsListViewEx.GetEmbeddedControl(1, listViewItem.Index);
					checkBox.Checked = true;
				}
				isUsersAction = true;
			}
			else 
			{
				// When the project name is selected, show checked.
				if (selectedProjects != null ) 
				{
					foreach(string projectName in selectedProjects) 
					{
						foreach(ListViewItem listViewItem in projectsListViewEx.Items) 
						{
							if (listViewItem.Text == projectName) 
							{
								checkBox = (CheckBox)projectsListViewEx.GetEmbeddedControl(1, listViewItem.Index);
								// The flag is still true here, so each tick runs
								// updateTopCheckBoxCheckState and leaves the top box matching the
								// pre-ticked rows.
								checkBox.Checked = true;
							}
						}
					}
				}
			}
		}

		private CheckBox newListViewCheckBox() 
		{
			CheckBox checkBox = new CheckBox();
			checkBox.FlatStyle = FlatStyle.System;
			checkBox.Height = 13;
			checkBox.Width = 13;
			return checkBox;
		}

		#region Properties
		public ArrayList SelectedProjects
		{
			set 
			{
				this.selectedProjects = value;
			}
			get 
			{
				return this.selectedProjects;
			}
		}

		public bool IsSelectAll 
		{
			get 
			{
				return isSelectAll;
			}
			set 
			{
				isSelectAll = value;
			}
		}

		public string SlnPath 
		{
			set 
			{
				slnPath = value;
			}
			get 
			{
				return slnPath;
			}
		}
		#endregion 

		public ArrayList GetSelectedProjects() 
		{
			ArrayList selectedProjectsList = new ArrayList();
			CheckBox checkBox;
			foreach(ListViewItem listViewItem in projectsListViewEx.Items) 
			{
				// Rows are told apart by their text, so any row whose text is "Select All" is left
				// out.
				if (listViewItem.Text != "Select All") 
				{
					checkBox = (CheckBox)projectsListViewEx.GetEmbeddedControl(1, listViewItem.Index);
					if (checkBox.Checked)
					{
						selectedProjectsList.Add(listViewItem.Text);
					}
				}
			}
			return selectedProjectsList;
		}

		public int GetSelectedProjectsCount() 
		{
			return GetSelectedProjects().Count;
		}

		/// <summary>
		/// Re-reads and re-parses the given file on every call, independently of SlnPath.
		/// </summary>
		public int GetTotalProjectsCount(string path)
		{
			return GetAllProjects(path).Count;
		}

		/// <summary>
		/// This method is used to read the projects from the solution file path
		/// </summary>
		/// <param name="solutionPath">full path of the solution file</param>
		public ArrayList GetAllProjects(string solutionPath)
		{
			ArrayList projectList = new ArrayList();

			// A missing solution file yields an empty list rather than an error.
			if (!File.Exists(solutionPath))
			{
				return projectList;
			}
			else
			{
				TextReader tr = File.OpenText(solutionPath);
				// The pattern's named groups ProjectName, ProjectPath and WebProjectPath are read
				// below.
				Regex projectRegEx = new Regex(CommonCode.GetProjectsInSolutionRegex);
				MatchCollection mc = projectRegEx.Matches(tr.ReadToEnd());
				tr.Close();

				foreach (Match m in mc)
				{
					// Check project file exists
					string relativePath = m.Groups["ProjectPath"].Value;

					// Paths are taken relative to the solution's folder; a project is listed only
					// if that file exists, and continue prevents a second add.
					if (relativePath.EndsWith(".csproj") || relativePath.EndsWith(".vbproj") || relativePath.EndsWith(".rptproj") || relativePath.EndsWith("\\"))
					{
						string path = Path.Combine(Path.GetDirectoryName(solutionPath), relativePath);
						if (File.Exists(path))
						{
							projectList.Add(m.Groups["ProjectName"].Value);
							continue;
						}
					}
					if (relativePath.StartsWith("http://"))
					{
						// Web project
						relativePath = m.Groups["WebProjectPath"].Value;
						string path = Path.Combine(Path.GetDirectoryName(solutionPath), relativePath);

						if (Directory.Exists(path))
						{
							projectList.Add(m.Groups["ProjectName"].Value);
						}
					}
				}
				// Sorted by name with the default comparer, so rows appear alphabetically rather
				// than in solution order.
				projectList.Sort();
				return projectList;
			}
		}
	}
}
