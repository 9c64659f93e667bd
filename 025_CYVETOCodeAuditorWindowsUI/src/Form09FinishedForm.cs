/*
 * Last wizard page. There is no next step, so the close button reads Finish: it ends the
 * application through OnFinish, which asks before it exits and saves. Back returns to the
 * results.
 */
using System;
using System.Windows.Forms;
using CYVETO.CodeAuditor.Business;

namespace CYVETO.CodeAuditor.WindowsUI
{
	public class Form09FinishedForm : BaseForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblFinished;

		private static Form09FinishedForm this_form;

		/// <summary>
		/// Creates the form on first access and returns the same instance afterwards.
		/// </summary>
		public static Form09FinishedForm GetForm09FinishedForm
		{
			get
			{
				if (this_form == null)
				{
					this_form = new Form09FinishedForm();
				}
				return this_form;
			}
		}

		private Form09FinishedForm()
		{
			InitializeComponent();
			IsNextEnabled = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblFinished = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(278, 354);
			// 
			// btnCancel
			// 
			this.btnCancel.Text = "&Finish";
			// 
			// BaseCodeAuditorHeaderBar
			// 
			this.BaseCodeAuditorHeaderBar.Title = "Completing the\nCYVETO Code Auditor";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 341);
			// 
			// lblFinished
			// 
			this.lblFinished.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblFinished.Location = new System.Drawing.Point(32, 124);
			this.lblFinished.Name = "lblFinished";
			this.lblFinished.Size = new System.Drawing.Size(480, 140);
			this.lblFinished.TabIndex = 0;
			this.lblFinished.Text = "You have completed the CYVETO Code Auditor wizard." + System.Environment.NewLine + System.Environment.NewLine +
				"Your job, its files, rules and settings have been kept, so the next scan starts from here. " +
				"Use File > Save As to keep these settings in a file of their own, and File > View Last Report to see the report again." + System.Environment.NewLine + System.Environment.NewLine +
				"Click Finish to close the wizard, or Back to return to the results.";
			// 
			// Form09FinishedForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(544, 389);
			this.Controls.Add(this.lblFinished);
			this.Name = "Form09FinishedForm";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.BaseCodeAuditorHeaderBar, 0);
			this.Controls.SetChildIndex(this.lblFinished, 0);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		protected override void OnBack()
		{
			Form08ResultsForm form = Form08ResultsForm.GetForm08ResultsForm;
			DisplayForm(form);
		}

		/// <summary>
		/// The close button is Finish on this page.
		/// </summary>
		protected override void OnCancel()
		{
			OnFinish();
		}
	}
}
