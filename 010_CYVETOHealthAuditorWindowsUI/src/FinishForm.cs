/*
 * Tells that the audit has finished. OK shows the results (output panes and reports, as the
 * options allow); Close leaves them. One instance is reused for every audit; the audit reads
 * SingletonDialogResult after ShowDialog and resets it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.Framework.WindowsUI;

namespace CYVETO.HealthAuditor.WindowsUI
{
	/// <summary>
	/// End of an audit.
	/// </summary>
	public class FinishForm : BaseForm
	{
		private HeaderBar headerBar1;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnClose;

		private static FinishForm _FinishForm;

		/// <summary>
		/// Result of the last OK or Close on this reused instance.
		/// </summary>
		public DialogResult SingletonDialogResult;

		public FinishForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns the same form on every call, creating it on first access.
		/// </summary>
		public static FinishForm GetInstance
		{
			get
			{
				if (_FinishForm == null) _FinishForm = new FinishForm();
				return _FinishForm;
			}
		}

		private void InitializeComponent()
		{
			this.headerBar1 = new HeaderBar();
			this.messageLabel = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// headerBar1
			// 
			this.headerBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerBar1.Description = "The audit has finished.";
			this.headerBar1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.headerBar1.Name = "headerBar1";
			this.headerBar1.Size = new System.Drawing.Size(424, 100);
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new System.Drawing.Point(16, 112);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(392, 32);
			this.messageLabel.Text = "Click OK to see the results in the output window and open the reports.";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(252, 156);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(332, 156);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// FinishForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(424, 192);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.headerBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FinishForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Audit Finished – CYVETO Health Auditor";
			this.ResumeLayout(false);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			this.SingletonDialogResult = DialogResult.OK;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.SingletonDialogResult = DialogResult.Cancel;
		}
	}
}
