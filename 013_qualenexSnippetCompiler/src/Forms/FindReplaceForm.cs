/*
 * The find and replace dialog. One instance lives as long as the program: closing only hides it,
 * so the search text and options stay for the next use and for Find Next. Each button copies the
 * dialog's fields into the shared FindReplaceService.Options before it searches, so Find Next
 * from the menu repeats the last search made here. Replace replaces the current match and finds
 * the next; Replace All replaces every match and says how many there were.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ActiproSoftware.SyntaxEditor;

using qualenex.SnippetCompiler.Controls;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Forms
{
	/// <summary>
	/// One form serves both modes: ShowFind and ShowReplace differ only in the replace controls and
	/// the title. Both then show the form, owned by the main window, if it is hidden, and focus the
	/// Find what box with its text selected. Find Next goes through the service's Find. Replace and
	/// Replace All go to the FindReplace of the current editor, cast to CodeTabPage, with the same
	/// options filled in by CopyOptions.
	/// </summary>
	internal class FindReplaceForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFindWhat;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtReplace;
		private System.Windows.Forms.CheckBox chkMatchCase;
		private System.Windows.Forms.CheckBox chkMatchWholeWord;
		private System.Windows.Forms.CheckBox chkSearchHiddenText;
		private System.Windows.Forms.CheckBox chkSearchUp;
		private System.Windows.Forms.CheckBox chkUse;
		private System.Windows.Forms.ComboBox cmbUse;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radCurrentSnippet;
		private System.Windows.Forms.RadioButton radSelection;
		private System.Windows.Forms.Button cmdFindNext;
		private System.Windows.Forms.Button cmdReplace;
		private System.Windows.Forms.Button cmdReplaceAll;
		private System.Windows.Forms.Button cmdClose;

		public FindReplaceForm()
		{
			InitializeComponent();
			// Index 0 is "Regular Expressions" and 1 is "Wildcards".
			cmbUse.SelectedIndex = 0;
		}

		/// <summary>
		/// The text in the Find what box.
		/// </summary>
		public string FindText
		{
			get { return txtFindWhat.Text; }
			set { txtFindWhat.Text = value; }
		}

		public void ShowFind()
		{
			SetReplaceVisible(false);
			ShowForm();
		}

		public void ShowReplace()
		{
			SetReplaceVisible(true);
			ShowForm();
		}

		private void ShowForm()
		{
			if (!Visible)
			{
				// Show is called only while the form is hidden, so a dialog that is already open
				// is just activated and refocused.
				Show(ServiceManager.Application.MainForm);
			}
			Activate();
			txtFindWhat.Focus();
			txtFindWhat.SelectAll();
		}

		private void SetReplaceVisible(bool visible)
		{
			// Only the replace box, its label and the two replace buttons change. Find Next, the
			// options and Close appear in both modes.
			label2.Visible = txtReplace.Visible = cmdReplace.Visible = cmdReplaceAll.Visible = visible;
			Text = visible ? "Replace" : "Find";
		}

		/// <summary>
		/// Closing only hides the form, so one instance keeps its search text and options between
		/// uses.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Because Cancel is always set, the user can never close this form. Escape reaches
			// cmdClose through CancelButton, which also only hides it.
			e.Cancel = true;
			Visible = false;
		}

		/// <summary>
		/// Puts the dialog's fields into the options every search of the service uses.
		/// </summary>
		private FindReplaceOptions CopyOptions()
		{
			FindReplaceOptions options = ServiceManager.FindReplace.Options;
			options.FindText = txtFindWhat.Text;
			options.ReplaceText = txtReplace.Text;
			options.MatchCase = chkMatchCase.Checked;
			options.MatchWholeWord = chkMatchWholeWord.Checked;
			options.SearchHiddenText = chkSearchHiddenText.Checked;
			options.SearchUp = chkSearchUp.Checked;
			// Not choosing Selection means the Current snippet radio is on, so the whole snippet
			// is searched.
			options.SearchInSelection = radSelection.Checked;
			// The combo box counts only while Use is checked. Use checked with index 1 gives
			// Wildcard, and Use unchecked gives Normal whatever the combo shows.
			if (!chkUse.Checked)
			{
				options.SearchType = FindReplaceSearchType.Normal;
			}
			else if (cmbUse.SelectedIndex == 0)
			{
				options.SearchType = FindReplaceSearchType.RegularExpression;
			}
			else
			{
				options.SearchType = FindReplaceSearchType.Wildcard;
			}
			return options;
		}

		private void cmdFindNext_Click(object sender, EventArgs e)
		{
			CopyOptions();
			ServiceManager.FindReplace.Find();
		}

		private void cmdReplace_Click(object sender, EventArgs e)
		{
			FindReplaceOptions options = CopyOptions();
			// ServiceManager.Editor must be a CodeTabPage here or the cast fails. A result count
			// of zero is taken to mean the text was not found.
			FindReplaceResultSet results = ((CodeTabPage)ServiceManager.Editor).FindReplace.Replace(options);
			if (results.Count == 0)
			{
				MessageBox.Show("The specified text was not found.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void cmdReplaceAll_Click(object sender, EventArgs e)
		{
			FindReplaceOptions options = CopyOptions();
			FindReplaceResultSet results = ((CodeTabPage)ServiceManager.Editor).FindReplace.ReplaceAll(options);
			// The count is reported even when it is zero, as in "0 occurrence(s) replaced."
			MessageBox.Show(string.Format("{0} occurrence(s) replaced.", results.Count), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			Visible = false;
		}

		private void chkUse_CheckedChanged(object sender, EventArgs e)
		{
			// The combo box starts disabled to match the unchecked Use box, and from then on it
			// follows the box.
			cmbUse.Enabled = chkUse.Checked;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtFindWhat = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtReplace = new System.Windows.Forms.TextBox();
			this.chkMatchCase = new System.Windows.Forms.CheckBox();
			this.chkMatchWholeWord = new System.Windows.Forms.CheckBox();
			this.chkSearchHiddenText = new System.Windows.Forms.CheckBox();
			this.chkSearchUp = new System.Windows.Forms.CheckBox();
			this.chkUse = new System.Windows.Forms.CheckBox();
			this.cmbUse = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radCurrentSnippet = new System.Windows.Forms.RadioButton();
			this.radSelection = new System.Windows.Forms.RadioButton();
			this.cmdFindNext = new System.Windows.Forms.Button();
			this.cmdReplace = new System.Windows.Forms.Button();
			this.cmdReplaceAll = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(76, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Fi&nd what:";
			// 
			// txtFindWhat
			// 
			this.txtFindWhat.Location = new System.Drawing.Point(92, 8);
			this.txtFindWhat.Name = "txtFindWhat";
			this.txtFindWhat.Size = new System.Drawing.Size(208, 21);
			this.txtFindWhat.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(76, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Re&place with:";
			// 
			// txtReplace
			// 
			this.txtReplace.Location = new System.Drawing.Point(92, 36);
			this.txtReplace.Name = "txtReplace";
			this.txtReplace.Size = new System.Drawing.Size(208, 21);
			this.txtReplace.TabIndex = 3;
			// 
			// chkMatchCase
			// 
			this.chkMatchCase.Location = new System.Drawing.Point(12, 68);
			this.chkMatchCase.Name = "chkMatchCase";
			this.chkMatchCase.Size = new System.Drawing.Size(136, 20);
			this.chkMatchCase.TabIndex = 4;
			this.chkMatchCase.Text = "Match &case";
			// 
			// chkMatchWholeWord
			// 
			this.chkMatchWholeWord.Location = new System.Drawing.Point(12, 88);
			this.chkMatchWholeWord.Name = "chkMatchWholeWord";
			this.chkMatchWholeWord.Size = new System.Drawing.Size(136, 20);
			this.chkMatchWholeWord.TabIndex = 5;
			this.chkMatchWholeWord.Text = "Match &whole word";
			// 
			// chkSearchHiddenText
			// 
			this.chkSearchHiddenText.Location = new System.Drawing.Point(12, 108);
			this.chkSearchHiddenText.Name = "chkSearchHiddenText";
			this.chkSearchHiddenText.Size = new System.Drawing.Size(136, 20);
			this.chkSearchHiddenText.TabIndex = 6;
			this.chkSearchHiddenText.Text = "Search h&idden text";
			// 
			// chkSearchUp
			// 
			this.chkSearchUp.Location = new System.Drawing.Point(12, 128);
			this.chkSearchUp.Name = "chkSearchUp";
			this.chkSearchUp.Size = new System.Drawing.Size(136, 20);
			this.chkSearchUp.TabIndex = 7;
			this.chkSearchUp.Text = "Search &up";
			// 
			// chkUse
			// 
			this.chkUse.Location = new System.Drawing.Point(12, 152);
			this.chkUse.Name = "chkUse";
			this.chkUse.Size = new System.Drawing.Size(48, 20);
			this.chkUse.TabIndex = 8;
			this.chkUse.Text = "Us&e";
			this.chkUse.CheckedChanged += new System.EventHandler(this.chkUse_CheckedChanged);
			// 
			// cmbUse
			// 
			this.cmbUse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUse.Enabled = false;
			this.cmbUse.Items.AddRange(new object[] { "Regular Expressions", "Wildcards" });
			this.cmbUse.Location = new System.Drawing.Point(64, 151);
			this.cmbUse.Name = "cmbUse";
			this.cmbUse.Size = new System.Drawing.Size(140, 21);
			this.cmbUse.TabIndex = 9;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radCurrentSnippet);
			this.groupBox1.Controls.Add(this.radSelection);
			this.groupBox1.Location = new System.Drawing.Point(160, 68);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(140, 64);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Search";
			// 
			// radCurrentSnippet
			// 
			this.radCurrentSnippet.Checked = true;
			this.radCurrentSnippet.Location = new System.Drawing.Point(12, 16);
			this.radCurrentSnippet.Name = "radCurrentSnippet";
			this.radCurrentSnippet.Size = new System.Drawing.Size(120, 20);
			this.radCurrentSnippet.TabIndex = 0;
			this.radCurrentSnippet.TabStop = true;
			this.radCurrentSnippet.Text = "Current snippet";
			// 
			// radSelection
			// 
			this.radSelection.Location = new System.Drawing.Point(12, 36);
			this.radSelection.Name = "radSelection";
			this.radSelection.Size = new System.Drawing.Size(120, 20);
			this.radSelection.TabIndex = 1;
			this.radSelection.Text = "Selection";
			// 
			// cmdFindNext
			// 
			this.cmdFindNext.Location = new System.Drawing.Point(312, 7);
			this.cmdFindNext.Name = "cmdFindNext";
			this.cmdFindNext.Size = new System.Drawing.Size(84, 23);
			this.cmdFindNext.TabIndex = 11;
			this.cmdFindNext.Text = "&Find Next";
			this.cmdFindNext.Click += new System.EventHandler(this.cmdFindNext_Click);
			// 
			// cmdReplace
			// 
			this.cmdReplace.Location = new System.Drawing.Point(312, 35);
			this.cmdReplace.Name = "cmdReplace";
			this.cmdReplace.Size = new System.Drawing.Size(84, 23);
			this.cmdReplace.TabIndex = 12;
			this.cmdReplace.Text = "&Replace";
			this.cmdReplace.Click += new System.EventHandler(this.cmdReplace_Click);
			// 
			// cmdReplaceAll
			// 
			this.cmdReplaceAll.Location = new System.Drawing.Point(312, 63);
			this.cmdReplaceAll.Name = "cmdReplaceAll";
			this.cmdReplaceAll.Size = new System.Drawing.Size(84, 23);
			this.cmdReplaceAll.TabIndex = 13;
			this.cmdReplaceAll.Text = "Replace &All";
			this.cmdReplaceAll.Click += new System.EventHandler(this.cmdReplaceAll_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(312, 149);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(84, 23);
			this.cmdClose.TabIndex = 14;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// FindReplaceForm
			// 
			this.AcceptButton = this.cmdFindNext;
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(408, 184);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtFindWhat);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtReplace);
			this.Controls.Add(this.chkMatchCase);
			this.Controls.Add(this.chkMatchWholeWord);
			this.Controls.Add(this.chkSearchHiddenText);
			this.Controls.Add(this.chkSearchUp);
			this.Controls.Add(this.chkUse);
			this.Controls.Add(this.cmbUse);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cmdFindNext);
			this.Controls.Add(this.cmdReplace);
			this.Controls.Add(this.cmdReplaceAll);
			this.Controls.Add(this.cmdClose);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FindReplaceForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
