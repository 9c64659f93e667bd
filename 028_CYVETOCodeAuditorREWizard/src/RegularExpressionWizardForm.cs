/*
 * Helps the user build a regular expression: the pattern box is seeded by the caller, building
 * blocks from the list are inserted at the caret (text typed in the literal box is escaped first),
 * and Test runs the pattern over the sample text and lists what it matched. The pattern is checked
 * as it is typed. OK closes only with a pattern that parses, and RegEx hands it back. Opened for
 * a path exclusion, the blocks include path pieces and the pattern is tried the way exclusions are
 * matched against file paths; otherwise it is tried the way a regex rule searches a file.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CYVETO.CodeAuditor.REWizard
{
	/// <summary>
	/// Regular expression building wizard.
	/// </summary>
	public class RegularExpressionWizardForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblRegEx;
		private System.Windows.Forms.TextBox txtRegEx;
		/// <summary>
		/// lblStatus always holds the latest parse result: either "The pattern is valid." or the
		/// parser's own message in red, which okButton_Click repeats in its warning.
		/// </summary>
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.GroupBox grpBlocks;
		private System.Windows.Forms.ListBox lstBlocks;
		private System.Windows.Forms.Button btnInsert;
		private System.Windows.Forms.Label lblLiteral;
		private System.Windows.Forms.TextBox txtLiteral;
		private System.Windows.Forms.Button btnInsertLiteral;
		private System.Windows.Forms.GroupBox grpTest;
		private System.Windows.Forms.Label lblSample;
		private System.Windows.Forms.TextBox txtSample;
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.Label lblMatches;
		private System.Windows.Forms.ListBox lstMatches;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		/// <summary>
		/// True when the pattern is a path exclusion, matched against file paths.
		/// </summary>
		private bool isPathException;

		/// <summary>
		/// One building block: what the list shows and what is inserted.
		/// </summary>
		private class Block
		{
			public string Name;
			public string Token;

			public Block(string name, string token)
			{
				Name = name;
				Token = token;
			}

			/// <summary>
			/// The list box shows each item through ToString, so every entry reads as its name,
			/// four spaces, then the token that Insert adds.
			/// </summary>
			public override string ToString()
			{
				return Name + "    " + Token;
			}
		}

		/// <summary>
		/// Opens the wizard for a regex rule, so the pattern is tried with RegexCommon.RuleOptions.
		/// </summary>
		public RegularExpressionWizardForm(string regEx) : this(regEx, false)
		{
		}

		/// <summary>
		/// The order matters. Controls must exist before anything touches them, and isPathException
		/// must be set before fillBlocks and before the pattern box is filled, because both read it
		/// (setting txtRegEx.Text raises TextChanged, which validates with TestOptions). A null
		/// regEx becomes an empty pattern.
		/// </summary>
		public RegularExpressionWizardForm(string regEx, bool isPathException)
		{
			InitializeComponent();
			this.isPathException = isPathException;
			fillBlocks();
			txtRegEx.Text = regEx == null ? string.Empty : regEx;
			if (isPathException)
			{
				this.Text = "Regular Expression Wizard - Exclude Files";
				lblSample.Text = "&Sample file paths (one per line):";
			}
			// Setting Text raises TextChanged only when the text actually changes, so an empty
			// seed would leave the status blank; this call sets it in every case.
			checkPattern();
		}

		/// <summary>
		/// The pattern as it stands in the pattern box.
		/// </summary>
		public string RegEx
		{
			// The setter also raises TextChanged and so revalidates; the getter returns whatever
			// is in the box, valid or not.
			get { return txtRegEx.Text; }
			set { txtRegEx.Text = value; }
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The Insert button and a double-click on the block list share one handler. Cancel closes
		/// through its DialogResult, but OK has none, so Enter and the OK button both go through
		/// okButton_Click's validation.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblRegEx = new System.Windows.Forms.Label();
			this.txtRegEx = new System.Windows.Forms.TextBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.grpBlocks = new System.Windows.Forms.GroupBox();
			this.lstBlocks = new System.Windows.Forms.ListBox();
			this.btnInsert = new System.Windows.Forms.Button();
			this.lblLiteral = new System.Windows.Forms.Label();
			this.txtLiteral = new System.Windows.Forms.TextBox();
			this.btnInsertLiteral = new System.Windows.Forms.Button();
			this.grpTest = new System.Windows.Forms.GroupBox();
			this.lblSample = new System.Windows.Forms.Label();
			this.txtSample = new System.Windows.Forms.TextBox();
			this.btnTest = new System.Windows.Forms.Button();
			this.lblMatches = new System.Windows.Forms.Label();
			this.lstMatches = new System.Windows.Forms.ListBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.grpBlocks.SuspendLayout();
			this.grpTest.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblRegEx
			// 
			this.lblRegEx.Location = new System.Drawing.Point(8, 8);
			this.lblRegEx.Name = "lblRegEx";
			this.lblRegEx.Size = new System.Drawing.Size(200, 16);
			this.lblRegEx.Text = "&Regular expression:";
			// 
			// txtRegEx
			// 
			this.txtRegEx.Font = new System.Drawing.Font("Courier New", 9F);
			this.txtRegEx.Location = new System.Drawing.Point(8, 26);
			this.txtRegEx.Multiline = true;
			this.txtRegEx.Name = "txtRegEx";
			this.txtRegEx.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtRegEx.Size = new System.Drawing.Size(560, 48);
			this.txtRegEx.TabIndex = 1;
			this.txtRegEx.TextChanged += new System.EventHandler(this.txtRegEx_TextChanged);
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(8, 78);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(560, 30);
			// 
			// grpBlocks
			// 
			this.grpBlocks.Controls.Add(this.lstBlocks);
			this.grpBlocks.Controls.Add(this.btnInsert);
			this.grpBlocks.Controls.Add(this.lblLiteral);
			this.grpBlocks.Controls.Add(this.txtLiteral);
			this.grpBlocks.Controls.Add(this.btnInsertLiteral);
			this.grpBlocks.Location = new System.Drawing.Point(8, 110);
			this.grpBlocks.Name = "grpBlocks";
			this.grpBlocks.Size = new System.Drawing.Size(272, 296);
			this.grpBlocks.TabIndex = 2;
			this.grpBlocks.TabStop = false;
			this.grpBlocks.Text = "Building blocks";
			// 
			// lstBlocks
			// 
			this.lstBlocks.IntegralHeight = false;
			this.lstBlocks.Location = new System.Drawing.Point(8, 20);
			this.lstBlocks.Name = "lstBlocks";
			this.lstBlocks.Size = new System.Drawing.Size(256, 184);
			this.lstBlocks.TabIndex = 0;
			this.lstBlocks.DoubleClick += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnInsert
			// 
			this.btnInsert.Location = new System.Drawing.Point(189, 208);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(75, 23);
			this.btnInsert.TabIndex = 1;
			this.btnInsert.Text = "&Insert";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// lblLiteral
			// 
			this.lblLiteral.Location = new System.Drawing.Point(8, 240);
			this.lblLiteral.Name = "lblLiteral";
			this.lblLiteral.Size = new System.Drawing.Size(256, 16);
			this.lblLiteral.Text = "&Literal text (special characters are escaped):";
			// 
			// txtLiteral
			// 
			this.txtLiteral.Location = new System.Drawing.Point(8, 260);
			this.txtLiteral.Name = "txtLiteral";
			this.txtLiteral.Size = new System.Drawing.Size(176, 20);
			this.txtLiteral.TabIndex = 3;
			// 
			// btnInsertLiteral
			// 
			this.btnInsertLiteral.Location = new System.Drawing.Point(189, 258);
			this.btnInsertLiteral.Name = "btnInsertLiteral";
			this.btnInsertLiteral.Size = new System.Drawing.Size(75, 23);
			this.btnInsertLiteral.TabIndex = 4;
			this.btnInsertLiteral.Text = "Insert &Text";
			this.btnInsertLiteral.Click += new System.EventHandler(this.btnInsertLiteral_Click);
			// 
			// grpTest
			// 
			this.grpTest.Controls.Add(this.lblSample);
			this.grpTest.Controls.Add(this.txtSample);
			this.grpTest.Controls.Add(this.btnTest);
			this.grpTest.Controls.Add(this.lblMatches);
			this.grpTest.Controls.Add(this.lstMatches);
			this.grpTest.Location = new System.Drawing.Point(288, 110);
			this.grpTest.Name = "grpTest";
			this.grpTest.Size = new System.Drawing.Size(280, 296);
			this.grpTest.TabIndex = 3;
			this.grpTest.TabStop = false;
			this.grpTest.Text = "Try it";
			// 
			// lblSample
			// 
			this.lblSample.Location = new System.Drawing.Point(8, 20);
			this.lblSample.Name = "lblSample";
			this.lblSample.Size = new System.Drawing.Size(264, 16);
			this.lblSample.Text = "&Sample text:";
			// 
			// txtSample
			// 
			this.txtSample.AcceptsReturn = true;
			this.txtSample.Font = new System.Drawing.Font("Courier New", 9F);
			this.txtSample.Location = new System.Drawing.Point(8, 38);
			this.txtSample.Multiline = true;
			this.txtSample.Name = "txtSample";
			this.txtSample.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtSample.Size = new System.Drawing.Size(264, 110);
			this.txtSample.TabIndex = 1;
			this.txtSample.WordWrap = false;
			// 
			// btnTest
			// 
			this.btnTest.Location = new System.Drawing.Point(197, 152);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(75, 23);
			this.btnTest.TabIndex = 2;
			this.btnTest.Text = "T&est";
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// lblMatches
			// 
			this.lblMatches.Location = new System.Drawing.Point(8, 156);
			this.lblMatches.Name = "lblMatches";
			this.lblMatches.Size = new System.Drawing.Size(184, 16);
			this.lblMatches.Text = "Matches:";
			// 
			// lstMatches
			// 
			this.lstMatches.HorizontalScrollbar = true;
			this.lstMatches.IntegralHeight = false;
			this.lstMatches.Location = new System.Drawing.Point(8, 180);
			this.lstMatches.Name = "lstMatches";
			this.lstMatches.Size = new System.Drawing.Size(264, 108);
			this.lstMatches.TabIndex = 3;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(412, 414);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 4;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(493, 414);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "Cancel";
			// 
			// RegularExpressionWizardForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(576, 445);
			this.Controls.Add(this.lblRegEx);
			this.Controls.Add(this.txtRegEx);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.grpBlocks);
			this.Controls.Add(this.grpTest);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RegularExpressionWizardForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Regular Expression Wizard";
			this.grpBlocks.ResumeLayout(false);
			this.grpBlocks.PerformLayout();
			this.grpTest.ResumeLayout(false);
			this.grpTest.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// The options the pattern is tried with: those of a path exclusion or of a regex rule.
		/// </summary>
		private RegexOptions TestOptions
		{
			// Rule options include IgnorePatternWhitespace, so unescaped spaces in a rule pattern
			// are ignored; path options use only IgnoreCase and ExplicitCapture.
			get { return isPathException ? RegexCommon.PathOptions : RegexCommon.RuleOptions; }
		}

		/// <summary>
		/// Path blocks go first and only for exclusions. Tokens such as word, abc and ... are
		/// placeholders to overwrite after inserting. Selecting index 0 makes Insert work without a
		/// click.
		/// </summary>
		private void fillBlocks()
		{
			lstBlocks.Items.Clear();
			if (isPathException)
			{
				lstBlocks.Items.Add(new Block("Folder separator", @"[\\/]"));
				lstBlocks.Items.Add(new Block("Folder named ...", @"[\\/]bin[\\/]"));
				lstBlocks.Items.Add(new Block("File extension ...", @"\.designer\.cs$"));
				// With IgnoreCase this matches src\Properties\assemblyinfo.cs as well as
				// forward-slash paths.
				lstBlocks.Items.Add(new Block("File name ...", @"[\\/]AssemblyInfo\.cs$"));
			}
			lstBlocks.Items.Add(new Block("Any character", "."));
			lstBlocks.Items.Add(new Block("Digit", @"\d"));
			lstBlocks.Items.Add(new Block("Word character", @"\w"));
			lstBlocks.Items.Add(new Block("Whole word", @"\bword\b"));
			lstBlocks.Items.Add(new Block("White space", @"\s"));
			lstBlocks.Items.Add(new Block("Not white space", @"\S"));
			lstBlocks.Items.Add(new Block("Start of line", "^"));
			lstBlocks.Items.Add(new Block("End of line", "$"));
			lstBlocks.Items.Add(new Block("Zero or more", "*"));
			lstBlocks.Items.Add(new Block("One or more", "+"));
			lstBlocks.Items.Add(new Block("Optional", "?"));
			lstBlocks.Items.Add(new Block("As few as possible", "*?"));
			lstBlocks.Items.Add(new Block("Between 2 and 5 times", "{2,5}"));
			lstBlocks.Items.Add(new Block("One of these", "[abc]"));
			lstBlocks.Items.Add(new Block("None of these", "[^abc]"));
			lstBlocks.Items.Add(new Block("Either or", "(this|that)"));
			lstBlocks.Items.Add(new Block("Group", "(...)"));
			lstBlocks.Items.Add(new Block("Named group", "(?<Name>...)"));
			lstBlocks.Items.Add(new Block("Reported position", "(?<Result>...)"));
			lstBlocks.Items.Add(new Block("Not followed by", "(?!...)"));
			lstBlocks.Items.Add(new Block("Not preceded by", "(?<!...)"));
			lstBlocks.SelectedIndex = 0;
		}

		/// <summary>
		/// Replaces the selection in the pattern box with text and puts the caret after it.
		/// </summary>
		private void insertText(string text)
		{
			int start = txtRegEx.SelectionStart;
			string pattern = txtRegEx.Text;
			// The selection is replaced, or text is inserted at the caret when nothing is
			// selected. For example, "ab" with the caret at 1 and token \d gives "a\db", and the
			// caret then moves to 3. Setting Text revalidates the pattern, and because it resets
			// the caret, the caret is restored afterwards.
			pattern = pattern.Remove(start, txtRegEx.SelectionLength).Insert(start, text);
			txtRegEx.Text = pattern;
			txtRegEx.SelectionStart = start + text.Length;
			txtRegEx.SelectionLength = 0;
			txtRegEx.Focus();
		}

		private void btnInsert_Click(object sender, EventArgs e)
		{
			// With nothing selected, SelectedItem is null and nothing is inserted.
			Block block = lstBlocks.SelectedItem as Block;
			if (block != null)
			{
				insertText(block.Token);
			}
		}

		private void btnInsertLiteral_Click(object sender, EventArgs e)
		{
			if (txtLiteral.Text.Length == 0)
			{
				return;
			}
			// Escape also escapes spaces and #, which rules would otherwise ignore as pattern
			// whitespace and comments
			insertText(Regex.Escape(txtLiteral.Text));
		}

		/// <summary>
		/// Shows whether the pattern parses; returns the answer.
		/// </summary>
		private bool checkPattern()
		{
			string error;
			// An empty pattern parses, so an empty box counts as valid.
			if (RegexCommon.IsValid(txtRegEx.Text, TestOptions, out error))
			{
				lblStatus.ForeColor = SystemColors.ControlText;
				lblStatus.Text = "The pattern is valid.";
				return true;
			}
			lblStatus.ForeColor = Color.Red;
			lblStatus.Text = error;
			return false;
		}

		private void txtRegEx_TextChanged(object sender, EventArgs e)
		{
			checkPattern();
		}

		/// <summary>
		/// Lists each match with its line number; a path exclusion is tried on each line as one
		/// path and lists the paths it would exclude.
		/// </summary>
		private void btnTest_Click(object sender, EventArgs e)
		{
			lstMatches.Items.Clear();
			// checkPattern also refreshes the status line, so the parser message is on screen
			// beside this label.
			if (!checkPattern())
			{
				lblMatches.Text = "Matches: invalid pattern";
				return;
			}

			int count = 0;
			if (isPathException)
			{
				// Each non-empty line is one path. IsMatch succeeds on a match anywhere in it, so
				// a pattern without anchors excludes any path that merely contains it.
				foreach (string line in txtSample.Lines)
				{
					if (line.Length > 0 && RegexCommon.testRegex(line, txtRegEx.Text, TestOptions))
					{
						lstMatches.Items.Add("excluded: " + line);
						count++;
					}
				}
				lblMatches.Text = string.Format("Matches: {0} path(s) excluded", count);
				return;
			}

			// checkPattern has just parsed this same text with the same options, so GetMatches
			// does not return null here.
			MatchCollection matches = RegexCommon.GetMatches(txtSample.Text, txtRegEx.Text, TestOptions);
			string sample = txtSample.Text;
			foreach (Match match in matches)
			{
				int line = 1;
				for (int i = 0; i < match.Index; i++)
				{
					if (sample[i] == '\n') line++;
				}
				// Carriage returns are dropped and line feeds are shown as a literal \n, so a
				// match spanning "x\r\ny" appears on one list line as x\ny.
				lstMatches.Items.Add(string.Format("line {0}: {1}", line, match.Value.Replace("\r", "").Replace("\n", "\\n")));
				count++;
			}
			lblMatches.Text = count == 0 ? "Matches: none" : string.Format("Matches: {0}", count);
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// An invalid pattern keeps the dialog open with focus in the pattern box; only a
			// parsing pattern sets DialogResult OK before closing.
			if (!checkPattern())
			{
				MessageBox.Show(this, "The regular expression pattern is invalid." + Environment.NewLine + lblStatus.Text,
					this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtRegEx.Focus();
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
