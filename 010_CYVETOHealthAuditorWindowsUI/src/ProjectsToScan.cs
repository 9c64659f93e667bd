/*
 * Lists a solution's supported projects in a grid: each project gets a bold header row, then
 * indented target rows (assembly, source code, web output), with one column per audit provider
 * that holds a checkbox wherever that provider handles that target and project type.
 * RefreshProjectsToScanList rebuilds the columns, then the rows, then re-applies any saved scan
 * list, and finally fills the per-column totals and last scan times in two panels under the grid.
 * The isUsersAction flag is shared by every handler, so check changes made by code do not trigger
 * recounts, select-all updates or the outward event. Column i+1 always belongs to provider i, and
 * row loops start at 1 because row 0 is either the select-all row or a header row without
 * checkboxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.HealthAuditor.Common;
using CYVETO.HealthAuditor.Business;
using ListViewEx = CYVETO.CodeAuditor.WindowsUI.ListViewEx;

namespace CYVETO.HealthAuditor.WindowsUI
{
	/// <summary>
	/// Summary description for ProjectsToScan.
	/// </summary>
	public class ProjectsToScan: System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Raised after the user changes a target checkbox or a select-all checkbox; the sender is
        /// the checkbox that changed.
        /// </summary>
        public delegate void ItemCheckBoxCheckedChangedHandler(object sender, EventArgs e);

		private System.Windows.Forms.Label solutionLabel;
        private ListViewEx projectsListViewEx;
		private System.Windows.Forms.ColumnHeader projectsColumnHeader;
		/// <summary>
		/// Its images are 1 pixel wide and 14 tall, and it is set as the grid's SmallImageList, so
		/// rows are tall enough for the 13-pixel checkboxes.
		/// </summary>
		private System.Windows.Forms.ImageList heightControlImageList;
		private System.Windows.Forms.Panel summaryPanel;
        private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label solutionNameLabel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
        private System.Windows.Forms.Panel timeTakenPanel;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// When true, checkboxes are created disabled; it is read only while checkboxes are being
		/// built, so it affects only rows built after it changes.
		/// </summary>
		bool readOnly;
        /// <summary>
        /// Zero means "not yet captured"; the SolutionName setter fills it once so the grid can be
        /// returned to its designer height.
        /// </summary>
        int initialListViewHeight;
        /// <summary>
        /// Must be set before RefreshProjectsToScanList or any supported-project count is taken,
        /// because both iterate it without a null check.
        /// </summary>
        Project[] projectsArray;
        ItemCheckBoxCheckedChangedHandler itemCheckBoxCheckedChangedHandler;
        /// <summary>
        /// Set to false around every change to Checked made by code, so the CheckedChanged handlers
        /// ignore those changes.
        /// </summary>
        bool isUsersAction = true;

		public ProjectsToScan()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container holds the image list created in InitializeComponent; the text boxes
			// and checkboxes added at run time are not in it.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.solutionLabel = new System.Windows.Forms.Label();
            this.projectsListViewEx = new CYVETO.CodeAuditor.WindowsUI.ListViewEx();
            this.projectsColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.heightControlImageList = new System.Windows.Forms.ImageList(this.components);
            this.solutionNameLabel = new System.Windows.Forms.Label();
            this.summaryPanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.timeTakenPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.summaryPanel.SuspendLayout();
            this.timeTakenPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // solutionLabel
            // 
            this.solutionLabel.Location = new System.Drawing.Point(16, 8);
            this.solutionLabel.Name = "solutionLabel";
            this.solutionLabel.Size = new System.Drawing.Size(52, 17);
            this.solutionLabel.TabIndex = 12;
            this.solutionLabel.Text = "Solution: ";
            // 
            // projectsListViewEx
            // 
            this.projectsListViewEx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.projectsListViewEx.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.projectsColumnHeader});
            this.projectsListViewEx.FullRowSelect = true;
            this.projectsListViewEx.GridLines = true;
            this.projectsListViewEx.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.projectsListViewEx.Location = new System.Drawing.Point(16, 24);
            this.projectsListViewEx.MultiSelect = false;
            this.projectsListViewEx.Name = "projectsListViewEx";
            this.projectsListViewEx.Size = new System.Drawing.Size(480, 208);
            this.projectsListViewEx.SmallImageList = this.heightControlImageList;
            this.projectsListViewEx.TabIndex = 16;
            this.projectsListViewEx.View = System.Windows.Forms.View.Details;
            this.projectsListViewEx.ColumnsResized += new CYVETO.CodeAuditor.WindowsUI.ListViewEx.ColumnsResizedEventHandler(this.projectsListViewEx_ColumnsResized);
            // 
            // projectsColumnHeader
            // 
            this.projectsColumnHeader.Text = "Projects";
            this.projectsColumnHeader.Width = 456;
            // 
            // heightControlImageList
            // 
            this.heightControlImageList.ImageSize = new System.Drawing.Size(1, 14);
            this.heightControlImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // solutionNameLabel
            // 
            this.solutionNameLabel.Location = new System.Drawing.Point(64, 8);
            this.solutionNameLabel.Name = "solutionNameLabel";
            this.solutionNameLabel.Size = new System.Drawing.Size(200, 14);
            this.solutionNameLabel.TabIndex = 17;
            // 
            // summaryPanel
            // 
            this.summaryPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.summaryPanel.Controls.Add(this.label3);
            this.summaryPanel.Location = new System.Drawing.Point(16, 260);
            this.summaryPanel.Name = "summaryPanel";
            this.summaryPanel.Size = new System.Drawing.Size(480, 24);
            this.summaryPanel.TabIndex = 20;
            this.summaryPanel.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(0, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Total Selected:";
            // 
            // timeTakenPanel
            // 
            this.timeTakenPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.timeTakenPanel.Controls.Add(this.label1);
            this.timeTakenPanel.Location = new System.Drawing.Point(16, 236);
            this.timeTakenPanel.Name = "timeTakenPanel";
            this.timeTakenPanel.Size = new System.Drawing.Size(480, 24);
            this.timeTakenPanel.TabIndex = 21;
            this.timeTakenPanel.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Last scan time: (hh:mm:ss)";
            // 
            // ProjectsToScan
            // 
            this.Controls.Add(this.timeTakenPanel);
            this.Controls.Add(this.projectsListViewEx);
            this.Controls.Add(this.summaryPanel);
            this.Controls.Add(this.solutionNameLabel);
            this.Controls.Add(this.solutionLabel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ProjectsToScan";
            this.Size = new System.Drawing.Size(512, 288);
            this.summaryPanel.ResumeLayout(false);
            this.timeTakenPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Setting "(no solution)" clears the grid and panels and makes the grid 46 pixels taller,
        /// into the area the hidden panels used; any other name restores the captured height.
        /// </summary>
        public string SolutionName
		{
            set 
            {
                // Captured before any growth, so the restore below always returns to the designer
                // height.
                if (initialListViewHeight == 0)
                {
                    // remember the initial height of ListView
                    initialListViewHeight = this.projectsListViewEx.Height;
                }
                this.solutionNameLabel.Text = value;
                if (value == "(no solution)")
                {
                    // Stops repeated "(no solution)" assignments from adding another 46 pixels
                    // each time.
                    if (this.projectsListViewEx.Height == initialListViewHeight)
                    {
                        // grow the ListView uin height
                        this.projectsListViewEx.Height += 46;
                    }
                    ClearAll();
                }
                else
                {
                    this.projectsListViewEx.Height = initialListViewHeight;
                }
            }
            get
            {
                return this.solutionNameLabel.Text;

            }
		}

        /// <summary>
        /// Set before the list is built, so the start dialog shows the checkboxes disabled.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                this.readOnly = value;
            }
        }

        public Project[] Projects
        {
            get
            {
                return this.projectsArray;
            }
            set
            {
                this.projectsArray = value;
            }
        }

        /// <summary>
        /// Counts the projects that will get rows; the count decides whether a select-all row
        /// exists and whether select-all states are updated.
        /// </summary>
        private int getSupportedProjectsCount
        {
            get 
            {
                int supportedProjectsCount = 0;
                foreach (Project project in this.projectsArray)
                {
                    if (isSupportedProjectType(project.ProjectType)) supportedProjectsCount += 1;
                }
                return supportedProjectsCount;
            }
        }

        /// <summary>
        /// Only these four project types get rows; projects of any other type are skipped without
        /// notice.
        /// </summary>
        private bool isSupportedProjectType(ProjectType pt)
        {
            if (pt == ProjectType.CSharp || pt == ProjectType.Web || pt == ProjectType.VBNET || pt == ProjectType.VisualC)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Embedded controls are removed before the items so no checkbox stays attached to a row
        /// that no longer exists; the provider columns and panel text boxes are rebuilt even though
        /// no rows remain.
        /// </summary>
        private void ClearAll()
        {
            this.projectsListViewEx.RemoveAllEmbeddedControl();
            this.projectsListViewEx.Items.Clear();
            this.refreshColumn();
            timeTakenPanel.Visible = false;
            summaryPanel.Visible = false;
        }

        /// <summary>
        /// The order matters: checkboxes are placed by column index and the select-all row counts
        /// columns, so columns come first; the saved selection is matched by column header text and
        /// row tags, so it comes after the rows. An empty project array only clears the rows and
        /// hides the panels, returning before the columns are rebuilt.
        /// </summary>
        public void RefreshProjectsToScanList()
        {
            if (this.projectsArray.Length == 0)
            {
                this.projectsListViewEx.RemoveAllEmbeddedControl();
                this.projectsListViewEx.Items.Clear();
                timeTakenPanel.Visible = false;
                summaryPanel.Visible = false;
                return;
            }
            this.projectsListViewEx.RemoveAllEmbeddedControl();
            // step 1: refresh columns
            this.refreshColumn();
            // step 2: refresh projects rows
            this.fillProjectsToScanListView();
            // Going through the property setter only checks boxes named in the saved list and then
            // recomputes totals and select-all states.
            if (Business.Common.IsSolutionScanListXmlExists())
            {
                // step 3 check the scan list
                this.ProjectsToScanDataTable = Configuration.ReadProjectsToScanXml(Configuration.SolutionScanListXmlFilename);
            }
            // The panels are shown only when there is at least one provider column for them to
            // label.
            if (AuditProviderHelper.AuditProviders.Length > 0)
            {
                this.updateSummary();
                timeTakenPanel.Visible = true;
                summaryPanel.Visible = true;
            }
            else
            {
                timeTakenPanel.Visible = false;
                summaryPanel.Visible = false;
            }
        }

        /// <summary>
        /// The Projects column starts at 456 pixels and gives up 80 for each provider. With 3
        /// providers: 456 - 3×80 = 216 for Projects plus three 80-pixel columns, so the total stays
        /// 456.
        /// </summary>
        private void refreshColumn()
        {
            const int firstColumnWidth = 456;
            const int providerColumnWidth = 80;
            this.projectsListViewEx.Columns.Clear();
            // Walks backwards because removing a control shifts the indices of the ones after it;
            // only text boxes are removed, so the fixed caption labels stay.
            for (int index = summaryPanel.Controls.Count - 1; index >= 0; index--)
            {
                Control oldControl = summaryPanel.Controls[index];
                if ((oldControl is System.Windows.Forms.TextBox))
                {
                    this.summaryPanel.Controls.Remove(oldControl);
                    oldControl.Dispose();
                }
            }
            for (int index = timeTakenPanel.Controls.Count - 1; index >= 0; index--)
            {
                Control oldControl = timeTakenPanel.Controls[index];
                if ((oldControl is System.Windows.Forms.TextBox))
                {
                    this.timeTakenPanel.Controls.Remove(oldControl);
                    oldControl.Dispose();
                }
            }
            ColumnHeader projectsColumnHeader = this.projectsListViewEx.Columns.Add("Projects", firstColumnWidth, HorizontalAlignment.Left);
            foreach (IAuditProvider auditProvider in AuditProviderHelper.AuditProviders)
            {
                projectsColumnHeader.Width -= providerColumnWidth;
                this.projectsListViewEx.Columns.Add(auditProvider.AuditProviderName, providerColumnWidth, HorizontalAlignment.Center);
            }
            // add summary controls
            for (int i = 1; i <= AuditProviderHelper.AuditProviders.Length; i++)
            {
                TextBox tb = new TextBox();
                this.summaryPanel.Controls.Add(tb);
                tb.Top = 0;
                tb.Left = this.getColumnLeft(i);
                tb.Width = this.projectsListViewEx.Columns[i].Width - 1;
                tb.TextAlign = HorizontalAlignment.Center;
                tb.ReadOnly = true;
                tb.Tag = i;
            }
            // add summary timetaken controls
            for (int i = 1; i <= AuditProviderHelper.AuditProviders.Length; i++)
            {
                TextBox tb = new TextBox();
                this.timeTakenPanel.Controls.Add(tb);
                tb.Top = 0;
                tb.Left = this.getColumnLeft(i);
                tb.Width = this.projectsListViewEx.Columns[i].Width - 1;
                tb.TextAlign = HorizontalAlignment.Center;
                tb.ReadOnly = true;
                tb.Tag = i;
                // Each provider's last scan time is loaded by its name when a solution file
                // exists; otherwise it shows a zero time.
                if (Business.Common.IsSolutionXmlExists())
                {
                    tb.Text = Configuration.LoadAuditTime(AuditProviderHelper.AuditProviders[i - 1].AuditProviderName);
                }
                else
                {
                    tb.Text = "00:00:00";
                }
            }
        }

        /// <summary>
        /// Adds a checkbox in column i+1 for every provider i whose target equals this row's target
        /// and whose default project types include the project's type; for example, a provider at
        /// index 0 that targets assemblies for C# puts a box in column 1 of a C# project's assembly
        /// row. The box is tagged with its row so the handler can find its row index. Returns false
        /// when no provider applies, so the caller greys the row.
        /// </summary>
        private bool addCheckBox(ProjectType pt, int rowIndex, AuditTarget target)
        {
            bool controlAdded = false;
            for (int i = 0; i <= AuditProviderHelper.AuditProviders.Length - 1; i++)
            {
                if (AuditProviderHelper.AuditProviders[i].AuditTarget == target && Array.IndexOf(AuditProviderHelper.AuditProviders[i].DefaultProjectType, pt) != -1)
                {
                    CheckBox checkBox = this.newListViewCheckBox();
                    checkBox.CheckedChanged += new EventHandler(this.newCheckBox_CheckedChanged);
                    checkBox.Tag = this.projectsListViewEx.Items[rowIndex];
                    checkBox.Enabled = !this.readOnly;
                    controlAdded = true;
                    projectsListViewEx.AddEmbeddedControl(checkBox, i + 1, rowIndex, DockStyle.None);
                }
            }
            return controlAdded;
        }

        /// <summary>
        /// A fixed 13×13 box, sized to fit the 14-pixel rows set by the image list.
        /// </summary>
        private CheckBox newListViewCheckBox()
        {
            CheckBox checkBox = new System.Windows.Forms.CheckBox();
            checkBox.FlatStyle = FlatStyle.System;
            checkBox.Height = 13;
            checkBox.Width = 13;
            return checkBox;
        }

        /// <summary>
        /// Adds a select-all row first only when more than one project is supported. Each supported
        /// project then gets a bold grey header with no checkbox, an assembly row only if
        /// AssemblyFile is non-empty, a source code row always, and a web output row only if
        /// WebPath is non-empty. Every row of a project, header included, is tagged with the same
        /// Project.
        /// </summary>
        private void fillProjectsToScanListView()
        {
            // Indents target rows under their project header.
            string targetPrefix = "    ";
            this.projectsListViewEx.Items.Clear();
            if (getSupportedProjectsCount > 1)
            {
                // add a "Select All" row
                this.addSelectAll();
            }
            foreach (Project project in projectsArray)
            {
                if (isSupportedProjectType(project.ProjectType))
                {
                    ListViewItem item = this.projectsListViewEx.Items.Add(project.Name);
                    item.Tag = project;
                    item.Font = new System.Drawing.Font(item.Font, FontStyle.Bold);
                    item.BackColor = Color.FromArgb(237, 237, 237);
                    if (!string.IsNullOrEmpty(project.AssemblyFile))
                    {
                        ListViewItem targetItem = this.projectsListViewEx.Items.Add(targetPrefix + "Assembly (EXE/DLL)");
                        targetItem.Tag = project;
                        if (!this.addCheckBox(project.ProjectType, targetItem.Index, AuditTarget.Assembly))
                        {
                            targetItem.ForeColor = SystemColors.ControlDark;
                        }
                    }
                    ListViewItem targetItem2 = this.projectsListViewEx.Items.Add(targetPrefix + "Source Code");
                    targetItem2.Tag = project;
                    if (!this.addCheckBox(project.ProjectType, targetItem2.Index, AuditTarget.SourceCode))
                    {
                        targetItem2.ForeColor = SystemColors.ControlDark;
                    }
                    if (!string.IsNullOrEmpty(project.WebPath))
                    {
                        ListViewItem targetItem3 = this.projectsListViewEx.Items.Add(targetPrefix + "Web Output");
                        targetItem3.Tag = project;
                        if (!this.addCheckBox(project.ProjectType, targetItem3.Index, AuditTarget.WebPath))
                        {
                            targetItem3.ForeColor = SystemColors.ControlDark;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each provider column, counts the checkboxes present and how many are checked, and
        /// writes the result into the summary box tagged with that column; for example, 5 boxes
        /// with 2 checked shows "2 of 5". Header rows have no checkbox, so they are not counted.
        /// </summary>
        private void updateSummary()
        {
            for (int iColumn = 1; iColumn <= AuditProviderHelper.AuditProviders.Length; iColumn++)
            {
                int totalChecked = 0;
                int totalItems = 0;

                for (int iRow = 1; iRow <= projectsListViewEx.Items.Count - 1; iRow++)
                {
                    CheckBox checkBox = projectsListViewEx.GetEmbeddedControl(iColumn, iRow) as CheckBox;
                    if (checkBox != null)
                    {
                        if (checkBox.Checked)
                            totalChecked += 1;
                        totalItems += 1;
                    }
                }
                foreach (Control control in this.summaryPanel.Controls)
                {
                    if (control is TextBox && ((int) control.Tag == iColumn))
                    {
                        control.Text = totalChecked + " of " + totalItems;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The getter emits one row per checked box, walking provider by provider and copying the
        /// row's Project fields. The target itself is not recorded, so checking both the assembly
        /// row and the source row of one project under one provider gives two rows with the same
        /// values.
        /// </summary>
        public ProjectsToScanDataSet.ProjectsDataTable ProjectsToScanDataTable
        {
            get
            {
                // convert the checked boxes into a ProjectsToScanDataSet.ProjectsDataTable and return it
                ProjectsToScanDataSet resultDS = new ProjectsToScanDataSet();
                ProjectsToScanDataSet.ProjectsDataTable resultDT = resultDS.Projects;

                for (int iColumn = 0; iColumn <= AuditProviderHelper.AuditProviders.Length - 1; iColumn++)
                {
                    for (int iRow = 1; iRow <= projectsListViewEx.Items.Count - 1; iRow++)
                    {
                        CheckBox checkBox = projectsListViewEx.GetEmbeddedControl(iColumn + 1, iRow) as CheckBox;

                        if (checkBox != null && checkBox.Checked)
                        {
                            // Only target rows hold checkboxes, and every target row is tagged
                            // with its Project, so the cast holds here.
                            Project p = (Project) projectsListViewEx.Items[iRow].Tag;

                            ProjectsToScanDataSet.ProjectsRow row = resultDT.NewProjectsRow();
                            row.AuditProvider = AuditProviderHelper.AuditProviders[iColumn].AuditProviderName;
                            row.Name = p.Name;
                            row.ProjectFile = p.ProjectFile;
                            row.ProjectType = p.ProjectType.ToString();
                            row.ProjectPath = p.ProjectPath;
                            row.AssemblyFile = p.AssemblyFile;
                            row.WebPath = p.WebPath;
                            row.WebStartPage = p.WebStartPage;
                            resultDT.AddProjectsRow(row);
                        }
                    }
                }

                return resultDT;
            }
            // Only checks boxes named in the table; boxes that are already checked stay checked.
            set
            {
                this.selectCheckBoxes(value);
            }
        }

        /// <summary>
        /// Matches a provider by its column header text and a project by Name, then checks every
        /// box in that column on any row of that project, so all of that project's targets are
        /// ticked. Handlers are muted during the loop, and totals and select-all states are
        /// recomputed once at the end.
        /// </summary>
        private void selectCheckBoxes(ProjectsToScanDataSet.ProjectsDataTable table)
        {
            isUsersAction = false;

            foreach (ProjectsToScanDataSet.ProjectsRow row in table)
            {
                for (int i = 0; i <= AuditProviderHelper.AuditProviders.Length - 1; i++)
                {
                    if (row.AuditProvider == projectsListViewEx.Columns[i + 1].Text)
                    {
                        for (int j = 1; j <= projectsListViewEx.Items.Count - 1; j++)
                        {
                            if (row.Name == ((Project) projectsListViewEx.Items[j].Tag).Name)
                            {
                                CheckBox checkBox = projectsListViewEx.GetEmbeddedControl(i + 1, j) as CheckBox;
                                if (checkBox != null)
                                    checkBox.Checked = true;
                            }
                        }
                    }
                }
            }
            isUsersAction = true;
            updateSummary();

            for (int i = 1; i <= projectsListViewEx.Columns.Count-1; i++)
            {
                this.updateTopCheckBoxCheckState(i);
            }

        }

		/// <summary>
		/// Inserts row 0 before the project rows and must run after the columns exist, since it
		/// reads Columns.Count. Its boxes are tagged with their column index as an int, not a row,
		/// which is why they use a separate handler.
		/// </summary>
		private void addSelectAll()
        {
			this.projectsListViewEx.Items.Insert(0, "--Select All--");
            for (int i = 1; i <= projectsListViewEx.Columns.Count-1; i++)
            {
                CheckBox checkBox = newListViewCheckBox();
                checkBox.Tag = i;
                checkBox.CheckedChanged += new EventHandler( this.selectAllCheckBox_CheckedChanged );
                checkBox.Enabled = !readOnly;
                projectsListViewEx.AddEmbeddedControl(checkBox, i, 0, DockStyle.None);
            }            
            return;
        }

        /// <summary>
        /// Copies this box's Checked value to every checkbox in its column, with handlers muted so
        /// each child change does not recount or re-raise; the outward event is raised once, with
        /// the select-all box as sender, and the totals are recounted after the flag is restored.
        /// </summary>
        private void selectAllCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (isUsersAction)
            {
                isUsersAction = false;
                CheckBox checkedSelectAll = (CheckBox) sender;
                int columnIndex = (int) checkedSelectAll.Tag;
                for ( int i = 1; i <= projectsListViewEx.Items.Count-1; i++)
                {
                    CheckBox checkBox = projectsListViewEx.GetEmbeddedControl( columnIndex, i) as CheckBox;
                    if (checkBox != null)
                    {
                        checkBox.Checked = checkedSelectAll.Checked;
                    }
                }
                if (itemCheckBoxCheckedChangedHandler != null) itemCheckBoxCheckedChangedHandler(sender, e);
                isUsersAction = true;
                updateSummary();
            }
        }

        /// <summary>
        /// Recounts the totals, finds which column the sender is in by comparing instances across
        /// its row, updates that column's select-all state, and then raises the outward event.
        /// </summary>
        private void newCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (isUsersAction)
            {
                updateSummary();
                int index = ((ListViewItem)(sender as CheckBox).Tag).Index;
                for (int i=1; i <= projectsListViewEx.Columns.Count - 1; i++)
                {
                    CheckBox checkBox = projectsListViewEx.GetEmbeddedControl( i, index) as CheckBox;
                    if (checkBox != null && checkBox == sender)
                    {
                        this.updateTopCheckBoxCheckState(i);
                        break;
                    }
                }
                if (itemCheckBoxCheckedChangedHandler != null) itemCheckBoxCheckedChangedHandler(sender, e);
            }
        }

        /// <summary>
        /// Custom accessors add and remove handlers on the private delegate while holding a lock on
        /// this control.
        /// </summary>
        public event ItemCheckBoxCheckedChangedHandler ItemCheckBoxCheckedChanged
        {
            add 
            { 
                lock (this)
                {
                    this.itemCheckBoxCheckedChangedHandler += value; 
                }
            }

            remove 
            {
                lock (this)
                {
                    this.itemCheckBoxCheckedChangedHandler -= value;
                }
            }
        }
        /// <summary>
        /// Counts checked target boxes in all provider columns; row 0 is skipped, so select-all
        /// boxes never count.
        /// </summary>
        public int TotalSelectedCheckBoxes
        {
            get
            {
                int totalSelectedCheckboxes = 0;
                for ( int iColumn = 0; iColumn <= AuditProviderHelper.AuditProviders.Length - 1; iColumn ++)
                {
                    for (int iRow = 1; iRow <= projectsListViewEx.Items.Count-1; iRow ++)
                    {
                        CheckBox checkBox = projectsListViewEx.GetEmbeddedControl( iColumn+1, iRow) as CheckBox;
                        if (checkBox != null)
                        {
                            if (checkBox.Checked) totalSelectedCheckboxes += 1;
                        }
                    }
                }
                return totalSelectedCheckboxes;
            }
        }

        /// <summary>
        /// Returns early when no select-all row exists, because the row 0 lookup would then find no
        /// checkbox. A mix of checked and unchecked boxes gives Indeterminate, all checked gives
        /// Checked, and none checked gives Unchecked; a column with no boxes keeps its current
        /// state. Handlers are muted so this change does not spread to the children.
        /// </summary>
        private void updateTopCheckBoxCheckState(int iColumn)
        {
            if (getSupportedProjectsCount <= 1) return;
            bool atLeastOneChecked = false;
            bool atLeastOneUnchecked = false;

            for (int iRow = 1; iRow <= projectsListViewEx.Items.Count - 1; iRow++)
            {
                CheckBox checkBox = projectsListViewEx.GetEmbeddedControl( iColumn, iRow) as CheckBox;
                if (checkBox != null)
                {
                    if (checkBox.Checked)
                        atLeastOneChecked = true;
                    else
                        atLeastOneUnchecked = true;
                }
            }
            CheckBox selectAllCheckBox = projectsListViewEx.GetEmbeddedControl(iColumn, 0 ) as CheckBox;
            isUsersAction = false;
            if (atLeastOneChecked && atLeastOneUnchecked)
            {
                selectAllCheckBox.CheckState = CheckState.Indeterminate;
            }
            else if (atLeastOneChecked && ! atLeastOneUnchecked)
            {
                selectAllCheckBox.CheckState = CheckState.Checked;
            }
            else if ( ! atLeastOneChecked)
            {
                if (atLeastOneUnchecked)
                    selectAllCheckBox.CheckState = CheckState.Unchecked;
            }
            isUsersAction = true;            
        }

        /// <summary>
        /// Realigns the text boxes in both panels to their tagged columns, using the same left and
        /// width rules that refreshColumn uses when it builds them.
        /// </summary>
        private void projectsListViewEx_ColumnsResized(object sender)
        {
            // update position and width of summary headers
            foreach (Control control in this.summaryPanel.Controls)
            {
                if (control is System.Windows.Forms.TextBox)
                {
                    int columnIndex = (int) control.Tag;

                    control.Left = this.getColumnLeft(columnIndex);
                    control.Width = this.projectsListViewEx.Columns[columnIndex].Width - 1;
                }
            }

            // update position and width of "scan time" headers too
            foreach (Control control in this.timeTakenPanel.Controls)
            {
                if (control is System.Windows.Forms.TextBox)
                {
                    int columnIndex = (int)control.Tag;

                    control.Left = this.getColumnLeft(columnIndex);
                    control.Width = this.projectsListViewEx.Columns[columnIndex].Width - 1;
                }
            }
        }

        /// <summary>
        /// Left edge is 3 plus the widths of all earlier columns; with a 216-pixel Projects column
        /// and 80-pixel providers, column 2 starts at 3 + 216 + 80 = 299.
        /// </summary>
        private int getColumnLeft(int columnIndex)
        {
            int returnValue = 3; // this accounts fro vertical grid lines and empty space on left
            for (int i = 0; i <= columnIndex - 1; i++)
            {
                returnValue += this.projectsListViewEx.Columns[i].Width;
            }
            return returnValue;
        }
	}
}
