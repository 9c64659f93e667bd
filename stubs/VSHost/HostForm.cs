// Stand-in IDE (Visual Studio 2003/2005 for its add-ins): its window. It shows the IDE's command bars
// as toolbars (a click on a button clicks it for the add-in), the solution's projects and solution
// items, and the Output window with its panes. File opens, closes and saves; Tools loads and unloads
// the add-in, as the Add-in Manager does.
using System;
using System.Drawing;
using System.Windows.Forms;
using Extensibility;

namespace VSHost
{
	public class HostForm : Form
	{
		readonly Ide ide;
		readonly AddInHost host;
		readonly Panel bars = new Panel();
		readonly TreeView solutionExplorer = new TreeView();
		readonly ComboBox panes = new ComboBox();
		readonly TextBox output = new TextBox();
		readonly StatusStrip status = new StatusStrip();
		readonly ToolStripStatusLabel statusText = new ToolStripStatusLabel();
		bool refreshQueued;

		public HostForm(Ide ide, AddInHost host)
		{
			this.ide = ide;
			this.host = host;
			Size = new Size(1000, 700);
			StartPosition = FormStartPosition.CenterScreen;

			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem file = new ToolStripMenuItem("&File");
			file.DropDownItems.Add("&Open Solution...", null, delegate { openSolution(); });
			file.DropDownItems.Add("&Close Solution", null, delegate { ide.Solution.Close(true); });
			file.DropDownItems.Add("Save A&ll", null, delegate { ide.ExecuteCommand("File.SaveAll", ""); });
			file.DropDownItems.Add("E&xit", null, delegate { Close(); });
			ToolStripMenuItem tools = new ToolStripMenuItem("&Tools");
			tools.DropDownItems.Add("&Load Add-in", null, delegate { run(delegate { host.Connect(ext_ConnectMode.ext_cm_AfterStartup); }); });
			tools.DropDownItems.Add("&Unload Add-in", null, delegate { run(delegate { host.Disconnect(ext_DisconnectMode.ext_dm_UserClosed); }); });
			menu.Items.Add(file);
			menu.Items.Add(tools);

			bars.Dock = DockStyle.Top;
			bars.AutoSize = true;

			SplitContainer split = new SplitContainer();
			split.Dock = DockStyle.Fill;
			split.Orientation = Orientation.Horizontal;
			split.SplitterDistance = 330;
			solutionExplorer.Dock = DockStyle.Fill;
			split.Panel1.Controls.Add(solutionExplorer);

			panes.Dock = DockStyle.Top;
			panes.DropDownStyle = ComboBoxStyle.DropDownList;
			panes.SelectedIndexChanged += delegate { showPane(); };
			output.Dock = DockStyle.Fill;
			output.Multiline = true;
			output.ReadOnly = true;
			output.ScrollBars = ScrollBars.Both;
			output.WordWrap = false;
			output.Font = new Font(FontFamily.GenericMonospace, 9);
			Label outputTitle = new Label();
			outputTitle.Text = "Output";
			outputTitle.Dock = DockStyle.Top;
			split.Panel2.Controls.Add(output);
			split.Panel2.Controls.Add(panes);
			split.Panel2.Controls.Add(outputTitle);

			status.Items.Add(statusText);

			Controls.Add(split);
			Controls.Add(bars);
			Controls.Add(menu);
			Controls.Add(status);
			MainMenuStrip = menu;

			ide.Changed += delegate { queueRefresh(); };
			refresh();
		}

		/// <summary>Runs an IDE action; its error is shown, as the IDE shows an add-in's failure.</summary>
		void run(MethodInvoker action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				MessageBox.Show(this, e.Message, "VSHost", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// A dialog of the add-in that ends by hiding itself leaves the window disabled on Mono.
			Enabled = true;
		}

		void openSolution()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "Solutions and projects (*.sln;*.csproj;*.vbproj)|*.sln;*.csproj;*.vbproj|All files|*";
				if (dialog.ShowDialog(this) == DialogResult.OK)
					ide.Solution.Open(dialog.FileName);
			}
		}

		void queueRefresh()
		{
			if (refreshQueued || !IsHandleCreated || IsDisposed || Disposing)
				return;
			refreshQueued = true;
			BeginInvoke((MethodInvoker)delegate
			{
				refreshQueued = false;
				if (!IsDisposed && !Disposing)
					refresh();
			});
		}

		void refresh()
		{
			Text = (ide.Solution.IsOpen ? (ide.Solution.FileName == "" ? "Solution (not saved)" : System.IO.Path.GetFileName(ide.Solution.FileName)) + " - " : "")
				+ "VSHost (stand-in IDE " + ide.Version + ")";
			statusText.Text = host == null ? "No add-in" : "Add-in: " + host.AddIn.Name + (host.IsConnected ? " (loaded)" : " (not loaded)");
			refreshBars();
			refreshSolution();
			refreshPanes();
		}

		void refreshBars()
		{
			bars.SuspendLayout();
			bars.Controls.Clear();
			foreach (CommandBarModel bar in ide.Bars.Items)
			{
				if (!bar.Visible)
					continue;
				ToolStrip strip = new ToolStrip();
				strip.Dock = DockStyle.Top;
				strip.GripStyle = ToolStripGripStyle.Visible;
				strip.Items.Add(new ToolStripLabel(bar.Name + ":"));
				foreach (CommandBarButtonModel button in bar.Controls.Items)
				{
					if (!button.Visible)
						continue;
					CommandBarButtonModel clicked = button;
					ToolStripButton item = new ToolStripButton(button.Caption);
					// Buttons show their caption only, and FaceId appears only as a number in the
					// tooltip. The IDE draws the face that FaceId names.
					item.DisplayStyle = ToolStripItemDisplayStyle.Text;
					item.ToolTipText = button.Caption + " (FaceId " + button.FaceId + ")";
					item.Enabled = button.HasClickHandler;
					item.Click += delegate { run(clicked.Execute); };
					strip.Items.Add(item);
				}
				bars.Controls.Add(strip);
			}
			bars.ResumeLayout();
		}

		void refreshSolution()
		{
			solutionExplorer.BeginUpdate();
			solutionExplorer.Nodes.Clear();
			if (ide.Solution.IsOpen)
			{
				TreeNode root = solutionExplorer.Nodes.Add("Solution '" + (ide.Solution.FileName == "" ? "(not saved)" : System.IO.Path.GetFileNameWithoutExtension(ide.Solution.FileName)) + "'");
				foreach (ProjectModel project in ide.Solution.Projects.Items)
				{
					TreeNode node = root.Nodes.Add(project.Name + (project.FileName == "" ? "" : "  (" + project.UniqueName + ")"));
					foreach (ProjectItemModel item in project.ProjectItems.Items)
						node.Nodes.Add(item.Name);
				}
				foreach (DocumentModel document in ide.Documents.Items)
					root.Nodes.Add("[open] " + document.Name + (document.Saved ? "" : " *"));
				solutionExplorer.ExpandAll();
			}
			solutionExplorer.EndUpdate();
		}

		void refreshPanes()
		{
			OutputWindowPanesModel model = ide.Windows.Output.Panes;
			string selected = panes.SelectedItem as string;
			if (model.Active != null)
				selected = model.Active.Name;
			panes.Items.Clear();
			foreach (OutputWindowPaneModel pane in model.Items)
				panes.Items.Add(pane.Name);
			if (selected != null && panes.Items.Contains(selected))
				panes.SelectedItem = selected;
			else if (panes.Items.Count > 0)
				panes.SelectedIndex = 0;
			showPane();
		}

		void showPane()
		{
			OutputWindowPaneModel pane = ide.Windows.Output.Panes.Find(panes.SelectedItem as string);
			output.Text = pane == null ? "" : pane.Text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
		}
	}
}
