/*
 * Dialog that lists the loaded add-ins and the names of all registered commands, both read from
 * the service manager when the form loads. Each add-in row keeps a reference to its add-in, so the
 * About button can open that add-in's own about box. The button is enabled only when the one
 * selected add-in reports that it has an about box.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Forms
{
    public class AddInsForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox commandListBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button aboutButton;
        private System.Windows.Forms.ListView addInsListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad (e);

            LoadCommands();
            LoadAddIns();
        }

        private void LoadAddIns()
        {
            foreach (IAddIn addIn in ServiceManager.AddInManager.AddIns)
            {
                this.addInsListView.Items.Add(new AddInListViewItem(addIn));
            }
        }

        private void LoadCommands()
        {
            ArrayList commands = new ArrayList();

            // A command without a Name is listed under its class name, so every registered command
            // appears.
            foreach (Commands.ICommand command in ServiceManager.CommandManager.Commands)
            {
                if (command.Name == null)
                    commands.Add(command.GetType().Name);
                else
                    commands.Add(command.Name);
            }

            // The collected strings are sorted before they reach the list box, which gives
            // alphabetical order.
            commands.Sort();

            this.commandListBox.Items.AddRange(commands.ToArray());
        }

        private void aboutButton_Click(object sender, System.EventArgs e)
        {
            // The list view has MultiSelect off, so the count is 0 or 1, and clicking with nothing
            // selected does nothing.
            if (this.addInsListView.SelectedItems.Count == 1)
            {
                AddInListViewItem i = (AddInListViewItem)this.addInsListView.SelectedItems[0];

                i.AddIn.ShowAbout();
            }
        }

        private void addInsListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Starts as false so that clearing the selection also disables the button.
            bool hasAbout = false;

            if (this.addInsListView.SelectedItems.Count == 1)
            {
                AddInListViewItem i = (AddInListViewItem)this.addInsListView.SelectedItems[0];

                hasAbout = i.AddIn.HasAbout;
            }

            this.aboutButton.Enabled = hasAbout;
        }

        public AddInsForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.closeButton = new System.Windows.Forms.Button();
            this.addInsListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.commandListBox = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.aboutButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.closeButton.Location = new System.Drawing.Point(264, 300);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 0;
            this.closeButton.Text = "Close";
            // 
            // addInsListView
            // 
            this.addInsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.columnHeader1});
            this.addInsListView.FullRowSelect = true;
            this.addInsListView.HideSelection = false;
            this.addInsListView.Location = new System.Drawing.Point(8, 20);
            this.addInsListView.MultiSelect = false;
            this.addInsListView.Name = "addInsListView";
            this.addInsListView.Size = new System.Drawing.Size(320, 97);
            this.addInsListView.TabIndex = 2;
            this.addInsListView.UseCompatibleStateImageBehavior = false;
            this.addInsListView.View = System.Windows.Forms.View.Details;
            this.addInsListView.SelectedIndexChanged += new System.EventHandler(this.addInsListView_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 246;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 176);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Registered Commands:";
            // 
            // commandListBox
            // 
            this.commandListBox.Location = new System.Drawing.Point(8, 192);
            this.commandListBox.Name = "commandListBox";
            this.commandListBox.Size = new System.Drawing.Size(332, 95);
            this.commandListBox.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.addInsListView);
            this.groupBox1.Controls.Add(this.aboutButton);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(336, 160);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Add-ins";
            // 
            // aboutButton
            // 
            this.aboutButton.Enabled = false;
            this.aboutButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.aboutButton.Location = new System.Drawing.Point(252, 128);
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.Size = new System.Drawing.Size(75, 23);
            this.aboutButton.TabIndex = 0;
            this.aboutButton.Text = "About...";
            this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
            // 
            // AddInsForm
            // 
            this.AcceptButton = this.closeButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(350, 332);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.commandListBox);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddInsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add-ins";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// List item that carries its add-in along with the displayed name, so selection handlers
        /// can reach the IAddIn without a separate lookup.
        /// </summary>
        private class AddInListViewItem : ListViewItem
        {
            public IAddIn AddIn;

            public AddInListViewItem(IAddIn addIn) : base(addIn.Name)
            {
                this.AddIn = addIn;
            }
        }
    }
}
