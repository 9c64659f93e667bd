/*
 * Asks the user about one replacement a rule proposes during a run. It shows the rule, the file,
 * the line of the match with the matched text marked, and the replacement, which the user may
 * edit (${n} and ${name} stand for the match's groups) while the result is previewed. Replace and
 * Skip each come with a scope: this instance, this file, this rule or all files; the chosen scope
 * becomes ReplaceMode, which ReplaceController applies to later matches. Both close with OK, and
 * Replace also writes the edited replacement back into ReplaceArgs. Stop closes with Cancel. One
 * instance is reused for every question, so setting ReplaceArgs and ReplaceMode refreshes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Rules;

namespace CYVETO.CodeAuditor.WindowsUI
{
	public class ReplaceForm : CYVETO.Framework.WindowsUI.BaseForm
	{
		private System.Windows.Forms.Label lblRule;
		private System.Windows.Forms.Label lblRuleName;
		private System.Windows.Forms.Label lblFile;
		private System.Windows.Forms.Label lblFileName;
		private System.Windows.Forms.Label lblLine;
		private System.Windows.Forms.RichTextBox rtbContext;
		private System.Windows.Forms.Label lblReplaceWith;
		private System.Windows.Forms.TextBox txtReplaceWith;
		private System.Windows.Forms.Label lblResult;
		private System.Windows.Forms.TextBox txtResult;
		private System.Windows.Forms.GroupBox grpReplace;
		private System.Windows.Forms.ComboBox cboReplaceScope;
		private System.Windows.Forms.Button btnReplace;
		private System.Windows.Forms.GroupBox grpSkip;
		private System.Windows.Forms.ComboBox cboSkipScope;
		private System.Windows.Forms.Button btnSkip;
		private System.Windows.Forms.Button btnStop;

		private RegexReplaceEventArgs _replaceArgs;
		private ReplaceModes _replaceMode = ReplaceModes.ReplaceMatch;
		/// <summary>
		/// Where the match stands in the context box.
		/// </summary>
		private int markStart;
		private int markLength;

		public ReplaceForm()
		{
			InitializeComponent();
			cboReplaceScope.DataSource = DisplayConverter.Convert<ReplaceModes>(ReplaceModes.ReplaceMatch, ReplaceModes.ReplaceFile, ReplaceModes.ReplaceRule, ReplaceModes.ReplaceAllFiles);
			cboReplaceScope.ValueMember = "Value";
			cboReplaceScope.DisplayMember = "DisplayName";
			cboSkipScope.DataSource = DisplayConverter.Convert<ReplaceModes>(ReplaceModes.SkipMatch, ReplaceModes.SkipFile, ReplaceModes.SkipRule, ReplaceModes.SkipAllFiles);
			cboSkipScope.ValueMember = "Value";
			cboSkipScope.DisplayMember = "DisplayName";
		}

		#region Properties

		/// <summary>
		/// The replacement asked about; setting it shows its rule, file, match and replacement.
		/// </summary>
		public RegexReplaceEventArgs ReplaceArgs
		{
			get { return _replaceArgs; }
			set
			{
				_replaceArgs = value;
				showReplaceArgs();
			}
		}

		/// <summary>
		/// The mode chosen with Replace or Skip; setting it preselects its scope.
		/// </summary>
		public ReplaceModes ReplaceMode
		{
			get { return _replaceMode; }
			set
			{
				_replaceMode = value;
				// replace modes come first (0 to 3), then the skip modes in the same scopes
				int scope = (int)value % 4;
				if (cboReplaceScope.Items.Count > scope) cboReplaceScope.SelectedIndex = scope;
				if (cboSkipScope.Items.Count > scope) cboSkipScope.SelectedIndex = scope;
			}
		}

		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblRule = new System.Windows.Forms.Label();
			this.lblRuleName = new System.Windows.Forms.Label();
			this.lblFile = new System.Windows.Forms.Label();
			this.lblFileName = new System.Windows.Forms.Label();
			this.lblLine = new System.Windows.Forms.Label();
			this.rtbContext = new System.Windows.Forms.RichTextBox();
			this.lblReplaceWith = new System.Windows.Forms.Label();
			this.txtReplaceWith = new System.Windows.Forms.TextBox();
			this.lblResult = new System.Windows.Forms.Label();
			this.txtResult = new System.Windows.Forms.TextBox();
			this.grpReplace = new System.Windows.Forms.GroupBox();
			this.cboReplaceScope = new System.Windows.Forms.ComboBox();
			this.btnReplace = new System.Windows.Forms.Button();
			this.grpSkip = new System.Windows.Forms.GroupBox();
			this.cboSkipScope = new System.Windows.Forms.ComboBox();
			this.btnSkip = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.grpReplace.SuspendLayout();
			this.grpSkip.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblRule
			// 
			this.lblRule.Location = new System.Drawing.Point(12, 12);
			this.lblRule.Name = "lblRule";
			this.lblRule.Size = new System.Drawing.Size(60, 16);
			this.lblRule.Text = "Rule:";
			// 
			// lblRuleName
			// 
			this.lblRuleName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblRuleName.Location = new System.Drawing.Point(76, 12);
			this.lblRuleName.Name = "lblRuleName";
			this.lblRuleName.Size = new System.Drawing.Size(420, 16);
			// 
			// lblFile
			// 
			this.lblFile.Location = new System.Drawing.Point(12, 32);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(60, 16);
			this.lblFile.Text = "File:";
			// 
			// lblFileName
			// 
			this.lblFileName.AutoEllipsis = true;
			this.lblFileName.Location = new System.Drawing.Point(76, 32);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(420, 16);
			// 
			// lblLine
			// 
			this.lblLine.Location = new System.Drawing.Point(12, 56);
			this.lblLine.Name = "lblLine";
			this.lblLine.Size = new System.Drawing.Size(484, 16);
			// 
			// rtbContext
			// 
			this.rtbContext.Font = new System.Drawing.Font("Courier New", 9F);
			this.rtbContext.Location = new System.Drawing.Point(12, 74);
			this.rtbContext.Name = "rtbContext";
			this.rtbContext.ReadOnly = true;
			this.rtbContext.Size = new System.Drawing.Size(484, 88);
			this.rtbContext.TabIndex = 0;
			this.rtbContext.WordWrap = false;
			// 
			// lblReplaceWith
			// 
			this.lblReplaceWith.Location = new System.Drawing.Point(12, 172);
			this.lblReplaceWith.Name = "lblReplaceWith";
			this.lblReplaceWith.Size = new System.Drawing.Size(90, 16);
			this.lblReplaceWith.Text = "Replace &with:";
			// 
			// txtReplaceWith
			// 
			this.txtReplaceWith.Font = new System.Drawing.Font("Courier New", 9F);
			this.txtReplaceWith.Location = new System.Drawing.Point(104, 170);
			this.txtReplaceWith.Name = "txtReplaceWith";
			this.txtReplaceWith.Size = new System.Drawing.Size(392, 21);
			this.txtReplaceWith.TabIndex = 1;
			this.txtReplaceWith.TextChanged += new System.EventHandler(this.txtReplaceWith_TextChanged);
			// 
			// lblResult
			// 
			this.lblResult.Location = new System.Drawing.Point(12, 200);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(90, 16);
			this.lblResult.Text = "Result:";
			// 
			// txtResult
			// 
			this.txtResult.Font = new System.Drawing.Font("Courier New", 9F);
			this.txtResult.Location = new System.Drawing.Point(104, 198);
			this.txtResult.Name = "txtResult";
			this.txtResult.ReadOnly = true;
			this.txtResult.Size = new System.Drawing.Size(392, 21);
			this.txtResult.TabStop = false;
			// 
			// grpReplace
			// 
			this.grpReplace.Controls.Add(this.cboReplaceScope);
			this.grpReplace.Controls.Add(this.btnReplace);
			this.grpReplace.Location = new System.Drawing.Point(12, 230);
			this.grpReplace.Name = "grpReplace";
			this.grpReplace.Size = new System.Drawing.Size(240, 54);
			this.grpReplace.TabIndex = 2;
			this.grpReplace.TabStop = false;
			this.grpReplace.Text = "Replace";
			// 
			// cboReplaceScope
			// 
			this.cboReplaceScope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboReplaceScope.Location = new System.Drawing.Point(8, 21);
			this.cboReplaceScope.Name = "cboReplaceScope";
			this.cboReplaceScope.Size = new System.Drawing.Size(140, 21);
			this.cboReplaceScope.TabIndex = 0;
			// 
			// btnReplace
			// 
			this.btnReplace.Location = new System.Drawing.Point(156, 20);
			this.btnReplace.Name = "btnReplace";
			this.btnReplace.Size = new System.Drawing.Size(75, 23);
			this.btnReplace.TabIndex = 1;
			this.btnReplace.Text = "&Replace";
			this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
			// 
			// grpSkip
			// 
			this.grpSkip.Controls.Add(this.cboSkipScope);
			this.grpSkip.Controls.Add(this.btnSkip);
			this.grpSkip.Location = new System.Drawing.Point(256, 230);
			this.grpSkip.Name = "grpSkip";
			this.grpSkip.Size = new System.Drawing.Size(240, 54);
			this.grpSkip.TabIndex = 3;
			this.grpSkip.TabStop = false;
			this.grpSkip.Text = "Skip";
			// 
			// cboSkipScope
			// 
			this.cboSkipScope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSkipScope.Location = new System.Drawing.Point(8, 21);
			this.cboSkipScope.Name = "cboSkipScope";
			this.cboSkipScope.Size = new System.Drawing.Size(140, 21);
			this.cboSkipScope.TabIndex = 0;
			// 
			// btnSkip
			// 
			this.btnSkip.Location = new System.Drawing.Point(156, 20);
			this.btnSkip.Name = "btnSkip";
			this.btnSkip.Size = new System.Drawing.Size(75, 23);
			this.btnSkip.TabIndex = 1;
			this.btnSkip.Text = "&Skip";
			this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
			// 
			// btnStop
			// 
			this.btnStop.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnStop.Location = new System.Drawing.Point(421, 294);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(75, 23);
			this.btnStop.TabIndex = 4;
			this.btnStop.Text = "S&top";
			// 
			// ReplaceForm
			// 
			this.AcceptButton = this.btnReplace;
			this.CancelButton = this.btnStop;
			this.ClientSize = new System.Drawing.Size(508, 328);
			this.Controls.Add(this.lblRule);
			this.Controls.Add(this.lblRuleName);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.lblFileName);
			this.Controls.Add(this.lblLine);
			this.Controls.Add(this.rtbContext);
			this.Controls.Add(this.lblReplaceWith);
			this.Controls.Add(this.txtReplaceWith);
			this.Controls.Add(this.lblResult);
			this.Controls.Add(this.txtResult);
			this.Controls.Add(this.grpReplace);
			this.Controls.Add(this.grpSkip);
			this.Controls.Add(this.btnStop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReplaceForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Replace";
			this.VisibleChanged += new System.EventHandler(this.ReplaceForm_VisibleChanged);
			this.grpReplace.ResumeLayout(false);
			this.grpSkip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Shows the rule, the file and the lines holding the match in the content as it stands,
		/// with earlier replacements already made, and marks the matched text in red.
		/// </summary>
		private void showReplaceArgs()
		{
			if (_replaceArgs == null)
			{
				return;
			}
			lblRuleName.Text = _replaceArgs.Rule.RuleName;
			lblFileName.Text = _replaceArgs.Target.FilePath;

			string content = _replaceArgs.ReplaceContent == null ? string.Empty : _replaceArgs.ReplaceContent;
			int start = Math.Max(0, Math.Min(content.Length, _replaceArgs.Match.Index + _replaceArgs.ReplaceContentOffset));
			int length = Math.Min(_replaceArgs.Match.Length, content.Length - start);

			int lineStart = start == 0 ? 0 : content.LastIndexOf('\n', start - 1) + 1;
			int lineEnd = content.IndexOf('\n', start + length);
			if (lineEnd < 0) lineEnd = content.Length;
			int lineNumber = 1;
			for (int i = 0; i < lineStart; i++)
			{
				if (content[i] == '\n') lineNumber++;
			}
			lblLine.Text = string.Format("Line {0}:", lineNumber);

			rtbContext.Text = content.Substring(lineStart, lineEnd - lineStart).Replace("\r", "");
			// the carriage returns removed before the match move it back
			int removed = content.Substring(lineStart, start - lineStart).Split('\r').Length - 1;
			int removedInMatch = content.Substring(start, length).Split('\r').Length - 1;
			markStart = start - lineStart - removed;
			markLength = length - removedInMatch;
			markMatch();

			txtReplaceWith.Text = _replaceArgs.ReplaceString;
			showResult();
		}

		/// <summary>
		/// Marks the matched text in red; again each time the form is shown, since Mono formats
		/// the text only once the box is on screen.
		/// </summary>
		private void markMatch()
		{
			rtbContext.SelectionStart = markStart;
			rtbContext.SelectionLength = markLength;
			rtbContext.SelectionColor = Color.Red;
			rtbContext.SelectionFont = new Font(rtbContext.Font, FontStyle.Bold);
			rtbContext.SelectionLength = 0;
		}

		private void ReplaceForm_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible && _replaceArgs != null)
			{
				markMatch();
			}
		}

		/// <summary>
		/// Previews what the match becomes with the replacement as typed.
		/// </summary>
		private void showResult()
		{
			if (_replaceArgs == null)
			{
				return;
			}
			string typed = _replaceArgs.ReplaceString;
			_replaceArgs.ReplaceString = txtReplaceWith.Text;
			txtResult.Text = _replaceArgs.GetReplaceValue();
			_replaceArgs.ReplaceString = typed;
		}

		private void txtReplaceWith_TextChanged(object sender, EventArgs e)
		{
			showResult();
		}

		private void btnReplace_Click(object sender, EventArgs e)
		{
			_replaceArgs.ReplaceString = txtReplaceWith.Text;
			_replaceMode = (ReplaceModes)cboReplaceScope.SelectedValue;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnSkip_Click(object sender, EventArgs e)
		{
			_replaceMode = (ReplaceModes)cboSkipScope.SelectedValue;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
