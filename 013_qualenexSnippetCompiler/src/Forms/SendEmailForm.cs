/*
 * Mails a message to the author through the SMTP server the program's settings name. The sender's
 * name and address are kept in the user's settings and offered again next time. A failed send is
 * reported and leaves the form open with the message as typed.
 */
using System;
using System.Net.Mail;
using System.Windows.Forms;

namespace qualenex.SnippetCompiler.Forms
{
	/// <summary>
	/// The form holds no mail state between sends; Send reads everything from its controls at the
	/// moment it runs.
	/// </summary>
	public class SendEmailForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The address feedback goes to.
		/// </summary>
		private const string FeedbackAddress = "feedback@toolmaker.example";

		/// <summary>
		/// These controls are created and placed by InitializeComponent, with the tab order name,
		/// address, subject, message, Send, Cancel.
		/// </summary>
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblEmailAddress;
		private System.Windows.Forms.TextBox txtEmailAddress;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.TextBox txtSubject;
		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Button cmdSend;
		private System.Windows.Forms.Button cmdCancel;

		public SendEmailForm()
		{
			// This must run first, because the next two lines write into text boxes that it
			// creates.
			InitializeComponent();

			txtName.Text = Properties.Settings.Default.UserName;
			txtEmailAddress.Text = Properties.Settings.Default.UserEmailAddress;
		}

		/// <summary>
		/// A caller can preset the subject before showing the form; Send reads it back through this
		/// property, so the user's edit is what gets mailed.
		/// </summary>
		public string Subject
		{
			get { return txtSubject.Text; }
			set { txtSubject.Text = value; }
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblEmailAddress = new System.Windows.Forms.Label();
			this.txtEmailAddress = new System.Windows.Forms.TextBox();
			this.lblSubject = new System.Windows.Forms.Label();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.cmdSend = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 11);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(88, 16);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Your &name:";
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.Location = new System.Drawing.Point(100, 8);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(312, 20);
			this.txtName.TabIndex = 1;
			// 
			// lblEmailAddress
			// 
			this.lblEmailAddress.Location = new System.Drawing.Point(8, 39);
			this.lblEmailAddress.Name = "lblEmailAddress";
			this.lblEmailAddress.Size = new System.Drawing.Size(88, 16);
			this.lblEmailAddress.TabIndex = 2;
			this.lblEmailAddress.Text = "Your &e-mail:";
			// 
			// txtEmailAddress
			// 
			this.txtEmailAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtEmailAddress.Location = new System.Drawing.Point(100, 36);
			this.txtEmailAddress.Name = "txtEmailAddress";
			this.txtEmailAddress.Size = new System.Drawing.Size(312, 20);
			this.txtEmailAddress.TabIndex = 3;
			// 
			// lblSubject
			// 
			this.lblSubject.Location = new System.Drawing.Point(8, 67);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(88, 16);
			this.lblSubject.TabIndex = 4;
			this.lblSubject.Text = "&Subject:";
			// 
			// txtSubject
			// 
			this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSubject.Location = new System.Drawing.Point(100, 64);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(312, 20);
			this.txtSubject.TabIndex = 5;
			// 
			// txtMessage
			// 
			this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtMessage.AcceptsReturn = true;
			this.txtMessage.Location = new System.Drawing.Point(8, 92);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(404, 176);
			this.txtMessage.TabIndex = 6;
			// 
			// cmdSend
			// 
			this.cmdSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSend.Location = new System.Drawing.Point(256, 276);
			this.cmdSend.Name = "cmdSend";
			this.cmdSend.Size = new System.Drawing.Size(75, 23);
			this.cmdSend.TabIndex = 7;
			this.cmdSend.Text = "S&end";
			this.cmdSend.Click += new System.EventHandler(this.cmdSend_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(337, 276);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 8;
			this.cmdCancel.Text = "Cancel";
			// 
			// SendEmailForm
			// 
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(420, 308);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblEmailAddress);
			this.Controls.Add(this.txtEmailAddress);
			this.Controls.Add(this.lblSubject);
			this.Controls.Add(this.txtSubject);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.cmdSend);
			this.Controls.Add(this.cmdCancel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MinimizeBox = false;
			this.Name = "SendEmailForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Your Feedback";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Sends the message as typed, from the given name and address, to the feedback address.
		/// </summary>
		internal void Send()
		{
			Properties.Settings settings = Properties.Settings.Default;

			// MailAddress throws here on an empty or malformed typed address, before any
			// connection is made, and cmdSend_Click reports that error.
			MailMessage mail = new MailMessage(new MailAddress(txtEmailAddress.Text, txtName.Text), new MailAddress(FeedbackAddress));
			mail.Subject = Subject;
			mail.Body = txtMessage.Text;

			// Server and port are read from the settings on every send, so a changed setting takes
			// effect without reopening the form.
			SmtpClient client = new SmtpClient(settings.SmtpServer, settings.SmtpPort);
			client.Send(mail);
			mail.Dispose();
		}

		private void cmdSend_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				Send();
			}
			catch (Exception ex)
			{
				Cursor = Cursors.Default;
				// Returning here keeps the dialog open and leaves the saved name and address
				// unchanged.
				Util.ShowErrorMessageBox("Your message could not be sent:\n\n{0}", ex.Message);
				return;
			}

			// Remember who sent it for the next time.
			Properties.Settings.Default.UserName = txtName.Text;
			Properties.Settings.Default.UserEmailAddress = txtEmailAddress.Text;
			Properties.Settings.Default.Save();

			Cursor = Cursors.Default;
			Util.ShowInfoMessageBox("Your Feedback", "Thank you. Your message was sent.");
			// OK tells a ShowDialog caller that the message went out; the Cancel button yields
			// Cancel through its own DialogResult.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
