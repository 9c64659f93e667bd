/*
 * Asks for the Windows account a scheduled task runs under: the user name (prefilled by the
 * caller, e.g. DOMAIN\user) and its password. The caller reads both after OK; the dialog keeps
 * nothing.
 */
using System;
using System.Windows.Forms;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.CodeAuditor.WindowsUI
{
	/// <summary>
	/// There are no checks: OK closes through its own DialogResult whatever the boxes hold,
	/// including an empty password.
	/// </summary>
	public class Form05LoginForm : CYVETO.Framework.WindowsUI.BaseForm
	{
		private System.Windows.Forms.Label lblExplanation;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.Label lblPassword;
		/// <summary>
		/// PasswordChar only masks the text on screen; the Password property still returns it as
		/// typed.
		/// </summary>
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		public Form05LoginForm()
		{
			InitializeComponent();
		}

		public string UserName
		{
			// The user name is returned as typed, without trimming.
			get { return txtUserName.Text; }
			set { txtUserName.Text = value; }
		}

		public string Password
		{
			get { return txtPassword.Text; }
			set { txtPassword.Text = value; }
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblExplanation = new System.Windows.Forms.Label();
			this.lblUserName = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblExplanation
			// 
			this.lblExplanation.Location = new System.Drawing.Point(12, 10);
			this.lblExplanation.Name = "lblExplanation";
			this.lblExplanation.Size = new System.Drawing.Size(320, 30);
			this.lblExplanation.Text = "The scheduled task runs under this account. Please enter its password.";
			// 
			// lblUserName
			// 
			this.lblUserName.Location = new System.Drawing.Point(12, 50);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(80, 16);
			this.lblUserName.Text = "&User name:";
			// 
			// txtUserName
			// 
			this.txtUserName.Location = new System.Drawing.Point(96, 48);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(236, 20);
			this.txtUserName.TabIndex = 1;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 80);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(80, 16);
			this.lblPassword.Text = "&Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(96, 78);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(236, 20);
			this.txtPassword.TabIndex = 2;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(176, 112);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(257, 112);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			// 
			// Form05LoginForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(346, 146);
			this.Controls.Add(this.lblExplanation);
			this.Controls.Add(this.lblUserName);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form05LoginForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Schedule Account";
			this.Shown += new System.EventHandler(this.Form05LoginForm_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Shown fires once the form is on screen, when moving the focus takes effect.
		/// </summary>
		private void Form05LoginForm_Shown(object sender, EventArgs e)
		{
			// the user name is usually prefilled, so the password is what is typed first
			txtPassword.Focus();
		}
	}
}
