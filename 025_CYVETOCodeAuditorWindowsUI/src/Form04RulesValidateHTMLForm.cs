/*
 * Dialog for the HTML validator that rules can run over generated HTML: the validator program and
 * its arguments, where each %s stands for the file being validated. Empty settings mean the
 * defaults the validator is run with (Tidy.exe in the program folder, "-q %s"), which the dialog
 * shows. OK stores both in the application's configuration; Cancel leaves it unchanged.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CYVETO.CodeAuditor.Common;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.CodeAuditor.WindowsUI
{
	/// <summary>
	/// The dialog reads and writes the shared CodeAuditorConfiguration instance directly and offers
	/// no properties for the caller to read.
	/// </summary>
	public class Form04RulesValidateHTMLForm : CYVETO.Framework.WindowsUI.BaseForm
	{
		private System.Windows.Forms.Label lblExecutable;
		private System.Windows.Forms.TextBox txtExecutable;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.Label lblArguments;
		private System.Windows.Forms.TextBox txtArguments;
		private System.Windows.Forms.Label lblArgumentsHint;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		/// <summary>
		/// The validator run when no program is configured.
		/// </summary>
		private static string DefaultExecutable
		{
			get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tidy.exe"); }
		}

		/// <summary>
		/// The hint label tells the user that %s stands for the file being validated.
		/// </summary>
		private const string DefaultArguments = "-q %s";

		public Form04RulesValidateHTMLForm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblExecutable = new System.Windows.Forms.Label();
			this.txtExecutable = new System.Windows.Forms.TextBox();
			this.browseButton = new System.Windows.Forms.Button();
			this.lblArguments = new System.Windows.Forms.Label();
			this.txtArguments = new System.Windows.Forms.TextBox();
			this.lblArgumentsHint = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblExecutable
			// 
			this.lblExecutable.Location = new System.Drawing.Point(12, 14);
			this.lblExecutable.Name = "lblExecutable";
			this.lblExecutable.Size = new System.Drawing.Size(90, 16);
			this.lblExecutable.Text = "&Validator:";
			// 
			// txtExecutable
			// 
			this.txtExecutable.Location = new System.Drawing.Point(104, 12);
			this.txtExecutable.Name = "txtExecutable";
			this.txtExecutable.Size = new System.Drawing.Size(288, 20);
			this.txtExecutable.TabIndex = 1;
			// 
			// browseButton
			// 
			this.browseButton.Location = new System.Drawing.Point(396, 11);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size(28, 23);
			this.browseButton.TabIndex = 2;
			this.browseButton.Text = "...";
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// lblArguments
			// 
			this.lblArguments.Location = new System.Drawing.Point(12, 44);
			this.lblArguments.Name = "lblArguments";
			this.lblArguments.Size = new System.Drawing.Size(90, 16);
			this.lblArguments.Text = "&Arguments:";
			// 
			// txtArguments
			// 
			this.txtArguments.Location = new System.Drawing.Point(104, 42);
			this.txtArguments.Name = "txtArguments";
			this.txtArguments.Size = new System.Drawing.Size(320, 20);
			this.txtArguments.TabIndex = 3;
			// 
			// lblArgumentsHint
			// 
			this.lblArgumentsHint.Location = new System.Drawing.Point(104, 66);
			this.lblArgumentsHint.Name = "lblArgumentsHint";
			this.lblArgumentsHint.Size = new System.Drawing.Size(320, 16);
			this.lblArgumentsHint.Text = "%s stands for the file being validated.";
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(268, 94);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 4;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(349, 94);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "Cancel";
			// 
			// Form04RulesValidateHTMLForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(440, 128);
			this.Controls.Add(this.lblExecutable);
			this.Controls.Add(this.txtExecutable);
			this.Controls.Add(this.browseButton);
			this.Controls.Add(this.lblArguments);
			this.Controls.Add(this.txtArguments);
			this.Controls.Add(this.lblArgumentsHint);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form04RulesValidateHTMLForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Validate HTML Options";
			this.Load += new System.EventHandler(this.Form04RulesValidateHTMLForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void Form04RulesValidateHTMLForm_Load(object sender, EventArgs e)
		{
			// The stored settings are read on each load, and an empty one is shown as its default,
			// so the boxes never open blank.
			string executable = CodeAuditorConfiguration.Instance.ValidatorExecutable;
			string arguments = CodeAuditorConfiguration.Instance.ValidatorArguments;
			txtExecutable.Text = executable.Length == 0 ? DefaultExecutable : executable;
			txtArguments.Text = arguments.Length == 0 ? DefaultArguments : arguments;
		}

		private void browseButton_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "Programs (*.exe)|*.exe|All files (*.*)|*.*";
				// Only an existing file gives the file dialog a starting folder; otherwise the
				// file dialog picks its own.
				if (File.Exists(txtExecutable.Text))
				{
					dialog.InitialDirectory = System.IO.Path.GetDirectoryName(txtExecutable.Text);
				}
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					// Cancelling the file dialog leaves the box as it was.
					txtExecutable.Text = dialog.FileName;
				}
			}
		}

		/// <summary>
		/// Empty boxes store the defaults, as the validator itself would.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			// The trimmed text is stored, so an entry of only spaces falls back to the default.
			// For example, "  " is saved as the Tidy.exe path in the program folder.
			CodeAuditorConfiguration.Instance.ValidatorExecutable = txtExecutable.Text.Trim().Length == 0 ? DefaultExecutable : txtExecutable.Text.Trim();
			CodeAuditorConfiguration.Instance.ValidatorArguments = txtArguments.Text.Trim().Length == 0 ? DefaultArguments : txtArguments.Text.Trim();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
