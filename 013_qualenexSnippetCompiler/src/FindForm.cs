/*
 * A find-and-replace tool window that searches the edit control of the currently selected tab,
 * reading its options from check boxes, radio buttons and a mode list. Find picks the start point
 * from the caret or selection, passes every option to the editor's own Find, then selects and
 * scrolls to the hit. Replace rewrites the current selection and searches onward, selecting the
 * inserted text when nothing more is found. The replace row is shown or hidden by growing or
 * shrinking the form 30 pixels, and a trailing » on the button caption marks the collapsed state.
 * Closing only hides the form so its text and options survive.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Edit;

namespace qualenex.SnippetCompiler
{
	/// <summary>
	/// Summary description for FindForm.
	/// </summary>
	public class FindForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Every search and replace acts on the editor of this control's selected tab; it is set
		/// once in the constructor.
		/// </summary>
		private CodeTabControl _tabControl;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFindWhat;
		private System.Windows.Forms.Button cmdFindNext;
		private System.Windows.Forms.CheckBox chkMatchCase;
		private System.Windows.Forms.CheckBox chkMatchWholeWord;
		private System.Windows.Forms.CheckBox chkSearchHiddenText;
		private System.Windows.Forms.CheckBox chkSearchUp;
		private System.Windows.Forms.CheckBox chkUse;
		private System.Windows.Forms.ComboBox cmbUse;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radCurrentSnippet;
		private System.Windows.Forms.RadioButton radSelection;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Panel pnlOptions;
		private System.Windows.Forms.Button cmdReplace;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtReplace;

		/// <summary>
		/// Gets or sets the text for the search box.
		/// </summary>
		public string FindWhatText {
			get {return txtFindWhat.Text;}
			set {txtFindWhat.Text = value;}
		}

		private void cmdFindNext_Click(object sender, System.EventArgs e) {
			Find(false);
		}

		/// <summary>
		/// Do not close the form, just hide it.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e) {
			// Cancelling the close keeps the form and its typed search text for the next use; only
			// visibility changes.
			e.Cancel = true;
			this.Visible = false;
		}

		private void cmdClose_Click(object sender, System.EventArgs e) {
			this.Visible = false;
		}

		protected override void OnActivated(EventArgs e) {
			base.OnActivated (e);
			txtFindWhat.Focus();
		}

		/// <summary>
		/// Entry point for other code: it seeds the search text from the editor's selection, which
		/// the Find Next button does not do.
		/// </summary>
		public void Find() {
			Find(true);
		}

		/// <summary>
		/// Finds the next occurance.
		/// </summary>
		/// <param name="useSelection">The text to search for is copied from the selected text.</param>
		/// <returns>Whether there is another occurance.</returns>
		private bool Find(bool useSelection){
			#region Parse properties
			EditControl ec = _tabControl.SelectedTab.TextBox;
			if (useSelection && ec.HasSelection) {
				txtFindWhat.Text = ec.SelectedText;
			}

			EditLocation substartloc;

			// Get the start point.
			// By default the search starts from the current caret location.
			if (ec.HasSelection) {
				// Search from the "full" selection start/end position
				// so we ensure that we always move through selection matches.
				if (ec.SelectionLocationRange.End < ec.SelectionLocationRange.Start) {
					substartloc = ec.SelectionLocationRange.Start;
				}
				else {
					substartloc = ec.SelectionLocationRange.End;
				}
			}
			else {
				// With no selection the search starts at the caret.
				substartloc = ec.CurrentLineChar;
			}

			// Use Regular Expressions
			bool useRegularExpressions = chkUse.Checked && cmbUse.SelectedIndex == 0;
			// Use Wildcards
			bool useWildcards = chkUse.Checked && cmbUse.SelectedIndex == 1;
			// True for Current Snippet, false when Selection is chosen.
			bool searchCurrentFileOnly = radCurrentSnippet.Checked;

			#endregion

			EditLocationRange el = ec.Find(substartloc, txtFindWhat.Text, chkMatchCase.Checked, chkMatchWholeWord.Checked, 
				chkSearchHiddenText.Checked, chkSearchUp.Checked, useRegularExpressions, useWildcards, searchCurrentFileOnly);
			
			// See if there are no matches
			if (el.Start == substartloc || el.Start.EqualTo(-1, -1)) {
				// A hit that starts where the search began, or at (-1,-1), counts as no further
				// match.
				Util.ShowInfoMessageBox("Find", "No more occurances found.");
				return false;
			}
			else {
				// The hit becomes the new selection, so the next Find starts past it.
				ec.UnSelect();
				ec.Select(el);
				ec.ScrollToViewCaret();
				return true;
			}
		}

		private void chkUse_CheckedChanged(object sender, System.EventArgs e) {
			// The mode list works only while Use is checked; index 0 is regular expressions and 1
			// is wildcards, in the order the items were added.
			cmbUse.Enabled = chkUse.Checked;
		}

		private void cmdReplace_Click(object sender, System.EventArgs e) {
			// The first press only expands the form; later presses do the replace.
			if (cmdReplace.Text.EndsWith("»")) {
				//Increases the size of the form
				ShowReplace();
			}
			else {
				EditControl ec = _tabControl.SelectedTab.TextBox;
				ec.Replace(ec.SelectionLocationRange, txtReplace.Text);

				EditLocationRange el = new EditLocationRange(ec.SelectionLocationRange);
				el.End.L = el.Start.L;
				el.End.C = el.Start.C + txtReplace.Text.Length;

				//If there is no further match, select the replaced text.
				if (!Find(false)) {
					ec.Select(el);
				}
			}
		}

		public void ShowReplace() {
			if(cmdReplace.Text.EndsWith("»")) {
				// The caption check keeps repeated calls from resizing again; the 30 pixels here
				// match the 30 removed in HideReplace.
				this.Height += 30;
				cmdReplace.Text = "Replace";
				txtReplace.Enabled = true;
			}
		}

		public void HideReplace() {
			if(!cmdReplace.Text.EndsWith("»")) {
				this.Height -= 30;
				cmdReplace.Text = "Replace »";
				txtReplace.Enabled = false;
			}
		}


		public FindForm(CodeTabControl tabControl)
		{
			_tabControl = tabControl;

			InitializeComponent();
			// Set after InitializeComponent, because the list has no items before then; the list
			// itself starts disabled.
			cmbUse.SelectedIndex = 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing){
				if (components != null){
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtFindWhat = new System.Windows.Forms.TextBox();
			this.cmdFindNext = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.chkMatchCase = new System.Windows.Forms.CheckBox();
			this.chkMatchWholeWord = new System.Windows.Forms.CheckBox();
			this.chkSearchHiddenText = new System.Windows.Forms.CheckBox();
			this.chkSearchUp = new System.Windows.Forms.CheckBox();
			this.chkUse = new System.Windows.Forms.CheckBox();
			this.cmbUse = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radCurrentSnippet = new System.Windows.Forms.RadioButton();
			this.radSelection = new System.Windows.Forms.RadioButton();
			this.pnlOptions = new System.Windows.Forms.Panel();
			this.cmdReplace = new System.Windows.Forms.Button();
			this.txtReplace = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.pnlOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Find what:";
			// 
			// txtFindWhat
			// 
			this.txtFindWhat.Location = new System.Drawing.Point(92, 8);
			this.txtFindWhat.Name = "txtFindWhat";
			this.txtFindWhat.Size = new System.Drawing.Size(208, 21);
			this.txtFindWhat.TabIndex = 0;
			this.txtFindWhat.Text = "";
			// 
			// cmdFindNext
			// 
			this.cmdFindNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdFindNext.Location = new System.Drawing.Point(308, 7);
			this.cmdFindNext.Name = "cmdFindNext";
			this.cmdFindNext.TabIndex = 2;
			this.cmdFindNext.Text = "&Find Next";
			this.cmdFindNext.Click += new System.EventHandler(this.cmdFindNext_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdClose.Location = new System.Drawing.Point(308, 64);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.TabIndex = 4;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// chkMatchCase
			// 
			this.chkMatchCase.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkMatchCase.Location = new System.Drawing.Point(4, 0);
			this.chkMatchCase.Name = "chkMatchCase";
			this.chkMatchCase.Size = new System.Drawing.Size(80, 20);
			this.chkMatchCase.TabIndex = 0;
			this.chkMatchCase.Text = "Match &case";
			// 
			// chkMatchWholeWord
			// 
			this.chkMatchWholeWord.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkMatchWholeWord.Location = new System.Drawing.Point(4, 20);
			this.chkMatchWholeWord.Name = "chkMatchWholeWord";
			this.chkMatchWholeWord.Size = new System.Drawing.Size(148, 20);
			this.chkMatchWholeWord.TabIndex = 1;
			this.chkMatchWholeWord.Text = "Match &whole word";
			// 
			// chkSearchHiddenText
			// 
			this.chkSearchHiddenText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSearchHiddenText.Location = new System.Drawing.Point(4, 40);
			this.chkSearchHiddenText.Name = "chkSearchHiddenText";
			this.chkSearchHiddenText.Size = new System.Drawing.Size(148, 20);
			this.chkSearchHiddenText.TabIndex = 2;
			this.chkSearchHiddenText.Text = "Search H&idden Text";
			// 
			// chkSearchUp
			// 
			this.chkSearchUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSearchUp.Location = new System.Drawing.Point(4, 60);
			this.chkSearchUp.Name = "chkSearchUp";
			this.chkSearchUp.Size = new System.Drawing.Size(148, 20);
			this.chkSearchUp.TabIndex = 3;
			this.chkSearchUp.Text = "Search &up";
			// 
			// chkUse
			// 
			this.chkUse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkUse.Location = new System.Drawing.Point(4, 80);
			this.chkUse.Name = "chkUse";
			this.chkUse.Size = new System.Drawing.Size(40, 20);
			this.chkUse.TabIndex = 4;
			this.chkUse.Text = "Us&e";
			this.chkUse.CheckedChanged += new System.EventHandler(this.chkUse_CheckedChanged);
			// 
			// cmbUse
			// 
			this.cmbUse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUse.Enabled = false;
			this.cmbUse.Items.AddRange(new object[] {
														"Regular Expressions",
														"Wildcards"});
			this.cmbUse.Location = new System.Drawing.Point(52, 80);
			this.cmbUse.Name = "cmbUse";
			this.cmbUse.TabIndex = 5;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radCurrentSnippet);
			this.groupBox1.Controls.Add(this.radSelection);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(152, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(140, 64);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Search";
			// 
			// radCurrentSnippet
			// 
			this.radCurrentSnippet.Checked = true;
			this.radCurrentSnippet.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radCurrentSnippet.Location = new System.Drawing.Point(12, 16);
			this.radCurrentSnippet.Name = "radCurrentSnippet";
			this.radCurrentSnippet.Size = new System.Drawing.Size(104, 20);
			this.radCurrentSnippet.TabIndex = 0;
			this.radCurrentSnippet.TabStop = true;
			this.radCurrentSnippet.Text = "Current Snippet";
			// 
			// radSelection
			// 
			this.radSelection.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radSelection.Location = new System.Drawing.Point(12, 36);
			this.radSelection.Name = "radSelection";
			this.radSelection.Size = new System.Drawing.Size(104, 20);
			this.radSelection.TabIndex = 1;
			this.radSelection.Text = "Selection";
			// 
			// pnlOptions
			// 
			this.pnlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pnlOptions.Controls.Add(this.cmbUse);
			this.pnlOptions.Controls.Add(this.groupBox1);
			this.pnlOptions.Controls.Add(this.chkUse);
			this.pnlOptions.Controls.Add(this.chkSearchUp);
			this.pnlOptions.Controls.Add(this.chkSearchHiddenText);
			this.pnlOptions.Controls.Add(this.chkMatchCase);
			this.pnlOptions.Controls.Add(this.chkMatchWholeWord);
			this.pnlOptions.Location = new System.Drawing.Point(8, 36);
			this.pnlOptions.Name = "pnlOptions";
			this.pnlOptions.Size = new System.Drawing.Size(298, 106);
			this.pnlOptions.TabIndex = 1;
			// 
			// cmdReplace
			// 
			this.cmdReplace.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdReplace.Location = new System.Drawing.Point(308, 36);
			this.cmdReplace.Name = "cmdReplace";
			this.cmdReplace.TabIndex = 3;
			this.cmdReplace.Text = "&Replace »";
			this.cmdReplace.Click += new System.EventHandler(this.cmdReplace_Click);
			// 
			// txtReplace
			// 
			this.txtReplace.Enabled = false;
			this.txtReplace.Location = new System.Drawing.Point(92, 36);
			this.txtReplace.Name = "txtReplace";
			this.txtReplace.Size = new System.Drawing.Size(208, 21);
			this.txtReplace.TabIndex = 1;
			this.txtReplace.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Re&place with:";
			// 
			// FindForm
			// 
			this.AcceptButton = this.cmdFindNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(390, 144);
			this.Controls.Add(this.pnlOptions);
			this.Controls.Add(this.cmdFindNext);
			this.Controls.Add(this.txtFindWhat);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdReplace);
			this.Controls.Add(this.txtReplace);
			this.Controls.Add(this.label2);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FindForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find";
			this.groupBox1.ResumeLayout(false);
			this.pnlOptions.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
