/*
 * Drives one wizard step: it binds the email controls to the first EmailDetails row of the shared
 * settings data set, and it edits the current job's schedule. The form is a single lazily created
 * instance. Each time it becomes visible it reloads schedule state from the current job. The
 * wizard's next, back, finish, open and save hooks commit the bound row and save the application.
 * Before moving forward with email enabled, Validating checks the SMTP host and recipient and
 * probes the server, and the Test button also sends a real message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Common;
using CYVETO.Framework.WindowsUI;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Security.Authentication;

namespace CYVETO.CodeAuditor.WindowsUI
{
	/// <summary>
	/// Wizard page built on BaseForm; obtain it only through GetForm05EmailAndScheduleForm, since
	/// the constructor is private.
	/// </summary>
	public class Form05EmailAndScheduleForm : CYVETO.CodeAuditor.WindowsUI.BaseForm
	{
		#region Variables
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set while the delete handler or RefreshComponents runs, so that a second entry returns
		/// early instead of acting on half-updated controls.
		/// </summary>
		private bool supressEvents = false;
		private CheckBox chkEmailEnabled;
		private CheckBox chkHasAuthentication;
		private Button btnEmailTest;
		private TextBox txtSmtpUser;
		private TextBox txtSubject;
		private Label lblSubject;
		private TextBox txtBcc;
		private Label lblBcc;
		private TextBox txtCc;
		private Label lblCc;
		private TextBox txtEmail2;
		private Label lblEmail2;
		private TextBox txtSmtpServer;
		private Label lblSmptServer;
		private TextBox txtSmtpPassword;
		private Label lblUser;
		private Label lblPassword;
		private Panel panEmail;
		private CheckBox chkScheduleEnabled;
		private Panel panSchedule;
		private Button btnScheduleDelete;
		private Button btnScheduleEdit;
		private TextBox txtSchedule;
		private CheckBox chkAttachReport;
		private TipLabel tipLabel1;
		private ErrorProvider errorProvider1;
		private Label label3;
		private Label label2;
		private Label label4;
		private Label lblFreeEdition;
		/// <summary>
		/// Currency manager for the EmailDetails table; calling EndCurrentEdit on it pushes pending
		/// edits from bound controls into the row before saving. It is fetched again on every
		/// visibility change.
		/// </summary>
		private System.Windows.Forms.CurrencyManager cm;
		/// <summary>
		/// Job whose schedule this page shows; it is null until the page is first shown, and Save
		/// and the Edit and Delete handlers do nothing while it stays null.
		/// </summary>
		private Job m_job = null;
		private static Form05EmailAndScheduleForm _Form05EmailAndScheduleForm = null;
		/// <summary>
		/// Raised around programmatic changes to chkScheduleEnabled so that its CheckedChanged
		/// handler does not start the login and schedule dialogs again.
		/// </summary>
		private bool skipCheckedChangedEvent = false;
		private bool m_chkScheduleEnabled_change = false;

		#endregion

		#region Constructors and Destructor
		/// <summary>
		/// Binds each control to a column of EmailDetails (or Args for the email switch) through a
		/// data-member path, then makes sure a row exists and points the currency manager at row 0,
		/// so every binding reads and writes that first row.
		/// </summary>
		private Form05EmailAndScheduleForm()
		{
			InitializeComponent();
			txtSmtpUser.DataBindings.Add(new Binding("Text", CodeAuditorConfiguration.CodeAuditorSettingDataSet, "EmailDetails.UserName"));
			txtBcc.DataBindings.Add(new Binding("Text", CodeAuditorConfiguration.CodeAuditorSettingDataSet, "EmailDetails.BccEmail"));
			txtSubject.DataBindings.Add(new Binding("Text", CodeAuditorConfiguration.CodeAuditorSettingDataSet, "EmailDetails.Subject"));
			txtEmail2.DataBindings.Add(new Binding("Text", CodeAuditorConfiguration.CodeAuditorSettingDataSet, "EmailDetails.ToEmail"));
			txtSmtpPassword.DataBindings.Add(new Binding("Text", CodeAuditorConfiguration.CodeAuditorSettingDataSet, "EmailDetails.Password"));
			txtCc.DataBindings.Add(new Binding("Text", CodeAuditorConfiguration.CodeAuditorSettingDataSet, "EmailDetails.CCEmail"));
			txtSmtpServer.DataBindings.Add(new Binding("Text", CodeAuditorConfiguration.CodeAuditorSettingDataSet, "EmailDetails.SMTP"));
			chkHasAuthentication.DataBindings.Add(new Binding("Checked", CodeAuditorConfiguration.CodeAuditorSettingDataSet, "EmailDetails.isAuthentication"));
			chkEmailEnabled.DataBindings.Add(new Binding("Checked", CodeAuditorConfiguration.CodeAuditorSettingDataSet, "Args.ShouldSendEmail"));
			chkAttachReport.DataBindings.Add(new Binding("Checked", CodeAuditorConfiguration.CodeAuditorSettingDataSet, "EmailDetails.isDetailReport"));
			// An empty table would leave the bindings with no row to show or edit, and the later
			// lookup of EmailDetails[0] would have nothing to read.
			if (CodeAuditorConfiguration.CodeAuditorSettingDataSet.EmailDetails.Count <= 0)
			{
				CodeAuditorConfiguration.CodeAuditorSettingDataSet.EmailDetails.AddEmailDetailsRow("", "", "", "", "", false, "", "", false);
			}
			cm = this.BindingContext[CYVETO.CodeAuditor.Common.CodeAuditorConfiguration.CodeAuditorSettingDataSet, "EmailDetails"] as System.Windows.Forms.CurrencyManager;
			cm.Position = 0;
		}

		/// <summary>
		/// Creates the form on first access and returns the same instance afterwards, so fields
		/// such as m_job survive moving back and forth through the wizard.
		/// </summary>
		public static Form05EmailAndScheduleForm GetForm05EmailAndScheduleForm
		{
			get
			{
				if (_Form05EmailAndScheduleForm == null) 
				{
					_Form05EmailAndScheduleForm = new Form05EmailAndScheduleForm();
				}
				return _Form05EmailAndScheduleForm;
			}
		}
		#endregion

		#region SendEmail
		/// <summary>
		/// Sends one HTML message through the given host with no port set on the client, so
		/// SmtpClient defaults apply; the entered credentials are set when either box has text, as
		/// for the probe. Only SmtpException is caught and reported here;
		/// other exceptions reach the caller.
		/// </summary>
		private void SendTestEmail(string server, string to, string from)
		{
			try
			{
				using (MailMessage message = new MailMessage(from, to))
				{
					message.IsBodyHtml = true;
					message.SubjectEncoding = Encoding.UTF8;
					message.Subject = "CYVETO Code Auditor - Test Email";
					message.BodyEncoding = Encoding.UTF8;
					message.Body = GetTestEmailBody(from, to, "CYVETO Code Auditor - Test Email", server);
					using (SmtpClient client = new SmtpClient())
					{
						client.Host = server;
						if ((this.txtSmtpUser.Text != "") || (this.txtSmtpPassword.Text != ""))
						{
							client.Credentials = new NetworkCredential(this.txtSmtpUser.Text, this.txtSmtpPassword.Text);
						}
						client.Send(message);
					}
				}
				// Reached only when Send returned without throwing.
				MessageBoxHelper.ShowInformation(null, "A test email has been sent to " + to + " successfully.");
			}
			catch (SmtpException ex)
			{
				MessageBoxHelper.ShowError(null, "SMTP server error message: " + ex.Message);
			}
		}

		private string GetTestEmailBody(string from, string to, string subject, string smtpServer)
		{
			StringBuilder bodyBuilder = new StringBuilder();
			// Verbatim string: the doubled quotes become single quotes in the HTML. Any literal
			// brace added to this template must be doubled, or String.Format throws
			// FormatException.
			string bodyTemplate = @"<html><head></head>
				<body>
				Greetings!<br><br>
				This is a test email sent by CYVETO Code Auditor on {0}.<br><br>
				It was sent from {1} with the SMTP server {2} by user {3}.<br><br>
				-----------------<a href=""http://www.codeauditor.example/CodeAuditor"">http://www.codeauditor.example/CodeAuditor/</a>-----------------
				</body>
				</html>";

			// Placeholders are filled in order: {0} the local time, {1} the machine name, {2} the
			// SMTP host passed in, {3} the Windows user name.
			bodyBuilder.Append(String.Format(bodyTemplate,
				DateTime.Now,
				Environment.MachineName,
				smtpServer,
				Environment.UserName));
			return bodyBuilder.ToString();
		}

		/// <summary>
		/// Encodes with ASCII, so characters outside 0 to 127 become question marks.
		/// </summary>
		byte[] GetByteArray(string input)
		{
			return System.Text.Encoding.ASCII.GetBytes(input);
		}

		/// <summary>
		/// Makes a single Read into a buffer of bufferSize bytes and decodes the full buffer as
		/// ASCII.
		/// </summary>
		string GetResponse(NetworkStream stream, int bufferSize)
		{
			byte[] buffer = new byte[bufferSize];
			stream.Read(buffer, 0, bufferSize);
			return System.Text.Encoding.ASCII.GetString(buffer, 0, bufferSize);
		}

		#region Email Address Parsing
		private string ParseEmail(string email)
		{
			Regex emailRegex = new Regex(@"(([^<>()[\]\\.,;:\s@\""]+(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))");
			Match match = emailRegex.Match(email);
			if (!match.Success)
			{
				return null;
			}

			return match.Value;
		}
		#endregion
		#endregion

		#region Validate

		/// <summary>tests smtp server and authentication (if any)
		/// </summary>
		/// <param name="shouldSendEmail">
		/// true if user is in the email and schedule tab
		/// false if user is navigating to other tabs
		/// </param>
		/// <returns>
		/// true if passes the authentication with the SMTP server or proceeds to other tabs
		/// false otherwise
		/// </returns>
		private bool Validating(bool shouldSendEmail)
		{
			// With email disabled nothing is checked and true is returned, so the wizard moves on.
			// Otherwise the checks run in order and stop at the first failure: empty host,
			// unparsable recipient, failed server probe, then the real send when shouldSendEmail
			// is true.
			if (this.chkEmailEnabled.Checked)
			{
				#region Validate SMTP textbox
				if (this.txtSmtpServer.Text == "")
				{
					MessageBoxHelper.ShowWarning(this, "Please enter a valid SMTP address.");
					this.errorProvider1.SetError(this.txtSmtpServer, "Please enter a valid SMTP address.");
					return false;
				}
				else
				{
					// Clearing the error icon on success stops an earlier warning from lingering
					// beside a field that is now valid.
					this.errorProvider1.SetError(this.txtSmtpServer, "");
				}
				#endregion

				#region Validate Email2 textbox
				string email2Sanitized;
				// The parsed address, not the raw text, is what gets probed and mailed, so any
				// surrounding display text is dropped.
				if ((email2Sanitized = ParseEmail(this.txtEmail2.Text)) == null)
				{
					MessageBoxHelper.ShowWarning(this, "The recipient email address you've entered appears to be invalid, please try again.");
					this.errorProvider1.SetError(this.txtEmail2, "The recipient email address you've entered appears to be invalid, please try again.");

					return false;
				}
				else
				{
					this.errorProvider1.SetError(this.txtEmail2, "");
				}
				#endregion

				// The server probe blocks the UI thread; the wait cursor covers that time and is
				// reset before the result is checked.
				this.Cursor = Cursors.WaitCursor;

				#region SMTP Authentication Check
				string status;
				// Credentials are left out only when both user and password are empty; if either
				// has text, both are passed, even an empty one. Port 25 is fixed for both calls.
				if ((this.txtSmtpUser.Text == "") && (this.txtSmtpPassword.Text == ""))
				{
					// No SMTP Authentication
					status = EmailHandler.TestSmtpServer(this.txtSmtpServer.Text, 25, null, null, "info@codeauditor.example", email2Sanitized);
				}
				else
				{
					// SMTP Authentication, but is it right?
					status = EmailHandler.TestSmtpServer(this.txtSmtpServer.Text, 25, this.txtSmtpUser.Text, this.txtSmtpPassword.Text, "info@codeauditor.example", email2Sanitized);
				}
				this.Cursor = Cursors.Default;

				// TestSmtpServer returns null on success and an error message otherwise; that
				// message is shown and also left on the Test button's error icon.
				if (status == null)
				{
					errorProvider1.SetError(this.btnEmailTest, "");
				}
				else
				{
					// authentication failed
					MessageBoxHelper.ShowError(this, "SMTP test failed: " + status);
					errorProvider1.SetError(this.btnEmailTest, "Please fix: " + status);
					return false;
				}
				#endregion

				#region Attempt sending email
				// only attempts to send the email if user is in the "Email and Schedule" tab
				if (shouldSendEmail)
				{
					// SendTestEmail handles SmtpException itself and returns normally, so an SMTP
					// failure during the send still lets this method return true.
					try
					{
						SendTestEmail(this.txtSmtpServer.Text, email2Sanitized, "info@codeauditor.example");
					}
					catch (COMException ex)
					{
						MessageBoxHelper.ShowError(this, "SMTP test failed: " + ex.ToString());
						errorProvider1.SetError(this.btnEmailTest, "Please fix: " + ex.ToString());
						return false;
					}
				}
				#endregion Attempt sending email
			}

			return true;
		}
		#endregion

		#region RefreshComponents
		/// <summary>
		/// Returns at once while events are suppressed or when there is no current job; otherwise
		/// it brackets its work with supressEvents.
		/// </summary>
		private void RefreshComponents()
		{
			if (supressEvents == true)
			{
				return;
			}

			if (CYVETO.CodeAuditor.Business.Job.GetCurrentJob() == null)
			{
				return;
			}

			supressEvents = true;
			try
			{
			}
			finally
			{
				supressEvents = false;
			}
		}
		#endregion

		#region XML
		private void Save()
		{
			Save(false);
		}

		/// <summary>
		/// Does nothing before OnLoad has set m_job. Copies the email check box into configuration,
		/// ends the pending edit, then asks the application to save.
		/// </summary>
		private void Save(bool persist)
		{
			if (m_job == null)
			{
				return;
			}

			CodeAuditorConfiguration.Instance.ShouldSendEmail = chkEmailEnabled.Checked;

			// Without EndCurrentEdit, the last text typed into a bound control may not yet be in
			// the data row when TrySave runs.
			cm.EndCurrentEdit();
			CodeAuditorApplication.Instance.TrySave();
		}
		#endregion

		#region OnLoad
		/// <summary>
		/// Panel state is refreshed on every show, but job-dependent fields reload only when the
		/// current job's name differs from m_job's. Returning to the page for the same job keeps
		/// what is already on screen.
		/// </summary>
		private void OnLoad()
		{
			panEmail.Enabled = CodeAuditorConfiguration.Instance.ShouldSendEmail;


			Job settingJob = Job.GetCurrentJob();
			// Jobs are compared by JobName, so a different job object with the same name counts as
			// unchanged.
			if ((m_job != null) && (m_job.JobName == settingJob.JobName))
			{
				return;
			}

			m_job = settingJob;
			m_job.LoadEmailProperties();
			// Assigning Checked raises chkScheduleEnabled_CheckedChanged when the value changes,
			// and that handler's branch for a job without a schedule opens the login dialog.
			this.chkScheduleEnabled.Checked = m_job.IsScheduleEnabled;
			this.txtSchedule.Text = m_job.ScheduleString;
			this.btnScheduleDelete.Enabled = m_job.HasSchedule;

			// Runs last so that it overrides the enabled states just set from the job.
			this.disableScheduleIfTrial();
		}

		/// <summary>
		/// Acts only for unregistered copies; nothing here re-enables controls for registered ones.
		/// </summary>
		private void disableScheduleIfTrial()
		{
			// Disables schedule features
			if (!CodeAuditorApplication.Instance.IsRegistered)
			{
				this.chkScheduleEnabled.Enabled = false;
				this.lblFreeEdition.Visible = true;
				this.btnScheduleEdit.Enabled = false;
				this.btnScheduleDelete.Enabled = false;
			}
		}
		#endregion

		#region Form Events
		/// <summary>
		/// Disables the whole form while the job's schedule editor is open, then reads back the
		/// schedule text, enabled state and whether a schedule exists. Empty user name and password
		/// are passed here, while the check box path collects them from a login dialog.
		/// </summary>
		private void btnScheduleEdit_Click(object sender, System.EventArgs e)
		{
			if (m_job == null)
			{
				return;
			}

			Enabled = false;
			if (!m_job.HasSchedule)
			{
				MessageBox.Show(this,
					"On the following screen you will see the Schedule Task dialog.\n\n" +
					"You must set a user account and password in order for the scheduled task to execute on the scheduling screen.",
					Application.ProductName + " " + new Version(Application.ProductVersion).ToString(2),
					MessageBoxButtons.OK,
					MessageBoxIcon.Information
				);
			}

			m_job.EditSchedule(CodeAuditorConfiguration.Instance.DbPath, string.Empty, string.Empty);
			txtSchedule.Text = m_job.ScheduleString;
			Enabled = true;

			//prevent setting unwanted 'chkScheduleEnabled' checkbox
			skipCheckedChangedEvent = true;
			chkScheduleEnabled.Checked = m_job.IsScheduleEnabled;
			// Cleared right away so that later clicks by the user are handled normally.
			skipCheckedChangedEvent = false;

			btnScheduleDelete.Enabled = m_job.HasSchedule;
			this.Focus();
		}

		/// <summary>
		/// Asks for confirmation; on No it returns early, and the finally block still clears
		/// supressEvents. On Yes it deletes the job's schedule and refreshes the text, check box
		/// and Delete button from the job.
		/// </summary>
		private void btnScheduleDelete_Click(object sender, System.EventArgs e)
		{
			if (supressEvents)
			{
				return;
			}

			if (m_job == null)
			{
				return;
			}

			try
			{
				supressEvents = true;
				DialogResult result = MessageBoxHelper.ShowWarning(this.Parent, "Do you want to delete the schedule?", "Warning!", MessageBoxButtons.YesNo);
				if (result != DialogResult.Yes)
				{
					m_chkScheduleEnabled_change = true;
					return;
				}

				m_job.DeleteSchedule();
				txtSchedule.Text = m_job.ScheduleString;
				// supressEvents does not stop chkScheduleEnabled_CheckedChanged; unchecking here
				// takes its else branch and sets m_job.IsScheduleEnabled to false.
				chkScheduleEnabled.Checked = false;
				btnScheduleDelete.Enabled = m_job.HasSchedule;
			}
			finally
			{
				supressEvents = false;
			}
			// Called after the flag is reset; otherwise RefreshComponents' own supressEvents check
			// would make it return at once.
			RefreshComponents();
		}

		/// <summary>
		/// Checking the box for a job with no schedule starts creation: an info box, a login
		/// dialog, then the schedule editor with the entered credentials. Any other change only
		/// copies the box state to m_job.IsScheduleEnabled.
		/// </summary>
		private void chkScheduleEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			if (skipCheckedChangedEvent)
			{
				return;
			}

			if (chkScheduleEnabled.Checked && !m_job.HasSchedule)
			{
				MessageBox.Show(this,
					"On the following screen you will see the Schedule Task dialog.\n\n" +
					"You must set a user account and password in order for the scheduled task to execute on the scheduling screen.",
					Application.ProductName + " " + new Version(Application.ProductVersion).ToString(2),
					MessageBoxButtons.OK,
					MessageBoxIcon.Information
					);

				Enabled = false;
				Form05LoginForm login = new Form05LoginForm();
				string username = string.Empty;
				string password = string.Empty;
				// Prefill example: domain WORK and user builder give WORK\builder.
				login.UserName = Environment.UserDomainName + @"\" + Environment.UserName;
				if (login.ShowDialog() == DialogResult.OK)
				{
					username = login.UserName;
					password = login.Password;
					// A schedule counts only when EditSchedule returns true and the job then has a
					// schedule; cancelling inside the editor leaves HasSchedule false and lands in
					// the else branch.
					if (m_job.EditSchedule(CodeAuditorConfiguration.Instance.DbPath, username, password) == true
						&& m_job.HasSchedule)
					{
						// If the job reports disabled, this unchecks the box and re-enters the
						// handler through its else branch; if it reports enabled, the value is
						// unchanged and no event fires.
						chkScheduleEnabled.Checked = m_job.IsScheduleEnabled;
					}
					else
					{
						MessageBox.Show(this,
							"No new schedule task added.",
							Application.ProductName + " " + new Version(Application.ProductVersion).ToString(2),
							MessageBoxButtons.OK,
							MessageBoxIcon.Information
							);
						chkScheduleEnabled.Checked = false;
					}
					txtSchedule.Text = m_job.ScheduleString;
				}
				else
				{
					// Cancelling the login dialog also unchecks the box, which re-enters this
					// handler and stores false in m_job.IsScheduleEnabled.
					chkScheduleEnabled.Checked = false;
				}

				login.Dispose();
				Enabled = true;
				btnScheduleDelete.Enabled = m_job.HasSchedule;
				this.Focus();
			}
			else
			{
				m_job.IsScheduleEnabled = chkScheduleEnabled.Checked;
			}
		}

		/// <summary>
		/// Runs on both show and hide. The currency manager and recipient box are refreshed either
		/// way, while loading and the default subject happen only on show.
		/// </summary>
		private void Form05EmailAndScheduleForm_VisibleChanged(object sender, System.EventArgs e)
		{
			cm = this.BindingContext[CYVETO.CodeAuditor.Common.CodeAuditorConfiguration.CodeAuditorSettingDataSet, "EmailDetails"] as System.Windows.Forms.CurrencyManager;
			this.txtEmail2.Refresh();
			if (!this.Visible)
			{
				return;
			}
			this.OnLoad();

			// set the email subject here so that its only enter once.
			if (CodeAuditorConfiguration.CodeAuditorSettingDataSet.EmailDetails[0].Subject == string.Empty)
			{
				// Example: for a job named Nightly, the subject becomes the fixed report prefix
				// followed by " - Nightly".
				CodeAuditorConfiguration.CodeAuditorSettingDataSet.EmailDetails[0].Subject = "CYVETO Code Auditor Scanning Report - " + this.m_job.JobName;
			}
		}

		/// <summary>
		/// Runs the full validation with shouldSendEmail true, so a real test message is sent once
		/// the probe succeeds; the result is not used.
		/// </summary>
		private void btnEmailTest_Click(object sender, System.EventArgs e)
		{
			Validating(true);
		}
		/// <summary>
		/// The credential boxes are enabled only while authentication is on. Turning it off clears
		/// both bound boxes, so the row loses them on the next EndCurrentEdit, and Validating then
		/// probes without credentials.
		/// </summary>
		private void chkHasAuthentication_CheckedChanged(object sender, EventArgs e)
		{
			bool hasAuthentication = this.chkHasAuthentication.Checked;

			txtSmtpUser.Enabled = hasAuthentication;
			txtSmtpPassword.Enabled = hasAuthentication;
				
			if (!hasAuthentication)
			{
				txtSmtpUser.Text = null;
				txtSmtpPassword.Text = null;
			}
		}
		#endregion

		#region Control Events
		/// <summary>
		/// Clearing the ErrorProvider removes every error icon on the form when email is turned
		/// off, since Validating then skips all email checks.
		/// </summary>
		private void chkEmailEnabled_CheckedChanged(object sender, EventArgs e)
		{
			panEmail.Enabled = this.chkEmailEnabled.Checked;
			if (!chkEmailEnabled.Checked)
			{
				this.errorProvider1.Clear();
			}
		}
		#endregion

		#region Workflow
		/// <summary>
		/// The email checks must pass, without sending, before anything else; when they fail the
		/// page stays and nothing is saved. If the container's Validate fails, the page still
		/// advances, just without saving.
		/// </summary>
		protected override void OnNext()
		{
			// testing if email sending would succeed.

			if (Validating(false))
			{
				if (Validate())
				{
					Save(true);
				}

				Form06CommandLineForm form = Form06CommandLineForm.GetForm06CommandLineForm;
				DisplayForm(form);
			}
		}

		/// <summary>
		/// Going back skips the email checks, so an invalid setup never blocks leaving backwards;
		/// saving still depends on Validate.
		/// </summary>
		protected override void OnBack()
		{
			if (Validate())
			{
				Save(true);
			}
			Form04RulesForm form = Form04RulesForm.GetForm04RulesForm;
			DisplayForm(form);
		}

		/// <summary>
		/// Saves the current values first, then lets the base class open and return its result.
		/// </summary>
		protected override int OnOpen()
		{
			Save();
			return base.OnOpen();
		}

		/// <summary>
		/// An ApplicationException from saving is shown in a message box instead of propagating;
		/// other exception types pass through.
		/// </summary>
		protected override void OnSave()
		{
			try
			{
				Save();
				base.OnSave();
			}
			catch (ApplicationException ex)
			{
				MessageBoxHelper.ShowError(this, ex.Message);
			}
		}

		/// <summary>
		/// Like OnBack, finishing does not run the SMTP checks.
		/// </summary>
		protected override void OnFinish()
		{
			if (Validate())
			{
				Save(true);
			}
			base.OnFinish();
		}
		#endregion

		#region Dispose and InitializeComponent
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds the ErrorProvider created in InitializeComponent, so disposing it
			// releases that provider.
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form05EmailAndScheduleForm));
			this.chkEmailEnabled = new System.Windows.Forms.CheckBox();
			this.panEmail = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.chkAttachReport = new System.Windows.Forms.CheckBox();
			this.chkHasAuthentication = new System.Windows.Forms.CheckBox();
			this.btnEmailTest = new System.Windows.Forms.Button();
			this.txtSmtpUser = new System.Windows.Forms.TextBox();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.lblSubject = new System.Windows.Forms.Label();
			this.txtBcc = new System.Windows.Forms.TextBox();
			this.lblBcc = new System.Windows.Forms.Label();
			this.txtCc = new System.Windows.Forms.TextBox();
			this.lblCc = new System.Windows.Forms.Label();
			this.txtEmail2 = new System.Windows.Forms.TextBox();
			this.lblEmail2 = new System.Windows.Forms.Label();
			this.txtSmtpServer = new System.Windows.Forms.TextBox();
			this.lblSmptServer = new System.Windows.Forms.Label();
			this.txtSmtpPassword = new System.Windows.Forms.TextBox();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.panSchedule = new System.Windows.Forms.Panel();
			this.txtSchedule = new System.Windows.Forms.TextBox();
			this.btnScheduleEdit = new System.Windows.Forms.Button();
			this.btnScheduleDelete = new System.Windows.Forms.Button();
			this.tipLabel1 = new CYVETO.Framework.WindowsUI.TipLabel();
			this.chkScheduleEnabled = new System.Windows.Forms.CheckBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblFreeEdition = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panEmail.SuspendLayout();
			this.panSchedule.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(278, 390);
			// 
			// BaseCodeAuditorHeaderBar
			// 
			this.BaseCodeAuditorHeaderBar.BackColor = System.Drawing.Color.White;
			this.BaseCodeAuditorHeaderBar.Description = "You can configure Code Auditor to\nemail reports on a schedule.";
			this.BaseCodeAuditorHeaderBar.HeaderImage = ((System.Drawing.Image)(resources.GetObject("BaseCodeAuditorHeaderBar.HeaderImage")));
			this.BaseCodeAuditorHeaderBar.HeaderStyle = CYVETO.CodeAuditor.WindowsUI.CodeAuditorHeaderBar.Style.SmallHeader;
			this.BaseCodeAuditorHeaderBar.Title = "Email and Schedule";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 377);
			// 
			// chkEmailEnabled
			// 
			this.chkEmailEnabled.AutoSize = true;
			this.chkEmailEnabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkEmailEnabled.Location = new System.Drawing.Point(24, 112);
			this.chkEmailEnabled.Name = "chkEmailEnabled";
			this.chkEmailEnabled.Size = new System.Drawing.Size(56, 17);
			this.chkEmailEnabled.TabIndex = 0;
			this.chkEmailEnabled.Text = "&Email";
			this.chkEmailEnabled.CheckedChanged += new System.EventHandler(this.chkEmailEnabled_CheckedChanged);
			// 
			// panEmail
			// 
			this.panEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panEmail.Controls.Add(this.label4);
			this.panEmail.Controls.Add(this.label3);
			this.panEmail.Controls.Add(this.label2);
			this.panEmail.Controls.Add(this.chkAttachReport);
			this.panEmail.Controls.Add(this.chkHasAuthentication);
			this.panEmail.Controls.Add(this.btnEmailTest);
			this.panEmail.Controls.Add(this.txtSmtpUser);
			this.panEmail.Controls.Add(this.txtSubject);
			this.panEmail.Controls.Add(this.lblSubject);
			this.panEmail.Controls.Add(this.txtBcc);
			this.panEmail.Controls.Add(this.lblBcc);
			this.panEmail.Controls.Add(this.txtCc);
			this.panEmail.Controls.Add(this.lblCc);
			this.panEmail.Controls.Add(this.txtEmail2);
			this.panEmail.Controls.Add(this.lblEmail2);
			this.panEmail.Controls.Add(this.txtSmtpServer);
			this.panEmail.Controls.Add(this.lblSmptServer);
			this.panEmail.Controls.Add(this.txtSmtpPassword);
			this.panEmail.Controls.Add(this.lblUser);
			this.panEmail.Controls.Add(this.lblPassword);
			this.panEmail.Location = new System.Drawing.Point(24, 112);
			this.panEmail.Name = "panEmail";
			this.panEmail.Size = new System.Drawing.Size(498, 168);
			this.panEmail.TabIndex = 29;
			// 
			// label4
			// 
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.Location = new System.Drawing.Point(256, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(16, 16);
			this.label4.TabIndex = 38;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(25, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(27, 13);
			this.label3.TabIndex = 37;
			this.label3.Text = "Bcc:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(29, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 13);
			this.label2.TabIndex = 36;
			this.label2.Text = "To:";
			// 
			// chkAttachReport
			// 
			this.chkAttachReport.AutoSize = true;
			this.chkAttachReport.Location = new System.Drawing.Point(296, 48);
			this.chkAttachReport.Name = "chkAttachReport";
			this.chkAttachReport.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkAttachReport.Size = new System.Drawing.Size(181, 17);
			this.chkAttachReport.TabIndex = 4;
			this.chkAttachReport.Text = "&Include report as an attachment";
			this.chkAttachReport.CheckedChanged += new System.EventHandler(this.chkAttachReport_CheckedChanged);
			// 
			// chkHasAuthentication
			// 
			this.chkHasAuthentication.AutoSize = true;
			this.chkHasAuthentication.Location = new System.Drawing.Point(58, 124);
			this.chkHasAuthentication.Name = "chkHasAuthentication";
			this.chkHasAuthentication.Size = new System.Drawing.Size(170, 17);
			this.chkHasAuthentication.TabIndex = 8;
			this.chkHasAuthentication.Text = "S&MTP Requires Authentication";
			this.chkHasAuthentication.CheckedChanged += new System.EventHandler(this.chkHasAuthentication_CheckedChanged);
			// 
			// btnEmailTest
			// 
			this.btnEmailTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEmailTest.Location = new System.Drawing.Point(422, 98);
			this.btnEmailTest.Name = "btnEmailTest";
			this.btnEmailTest.Size = new System.Drawing.Size(75, 23);
			this.btnEmailTest.TabIndex = 7;
			this.btnEmailTest.Text = "&Test";
			this.btnEmailTest.Click += new System.EventHandler(this.btnEmailTest_Click);
			// 
			// txtSmtpUser
			// 
			this.txtSmtpUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSmtpUser.Enabled = false;
			this.txtSmtpUser.Location = new System.Drawing.Point(58, 144);
			this.txtSmtpUser.Name = "txtSmtpUser";
			this.txtSmtpUser.Size = new System.Drawing.Size(142, 21);
			this.txtSmtpUser.TabIndex = 9;
			// 
			// txtSubject
			// 
			this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSubject.Location = new System.Drawing.Point(58, 72);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(438, 21);
			this.txtSubject.TabIndex = 5;
			this.txtSubject.Text = "CYVETO Code Auditor Report";
			// 
			// lblSubject
			// 
			this.lblSubject.AutoSize = true;
			this.lblSubject.Location = new System.Drawing.Point(6, 75);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(47, 13);
			this.lblSubject.TabIndex = 35;
			this.lblSubject.Text = "Subject:";
			// 
			// txtBcc
			// 
			this.txtBcc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtBcc.Location = new System.Drawing.Point(58, 45);
			this.txtBcc.Name = "txtBcc";
			this.txtBcc.Size = new System.Drawing.Size(194, 21);
			this.txtBcc.TabIndex = 3;
			// 
			// lblBcc
			// 
			this.lblBcc.Image = ((System.Drawing.Image)(resources.GetObject("lblBcc.Image")));
			this.lblBcc.Location = new System.Drawing.Point(8, 46);
			this.lblBcc.Name = "lblBcc";
			this.lblBcc.Size = new System.Drawing.Size(16, 16);
			this.lblBcc.TabIndex = 30;
			// 
			// txtCc
			// 
			this.txtCc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtCc.Location = new System.Drawing.Point(296, 20);
			this.txtCc.Name = "txtCc";
			this.txtCc.Size = new System.Drawing.Size(200, 21);
			this.txtCc.TabIndex = 2;
			// 
			// lblCc
			// 
			this.lblCc.AutoSize = true;
			this.lblCc.Location = new System.Drawing.Point(272, 22);
			this.lblCc.Name = "lblCc";
			this.lblCc.Size = new System.Drawing.Size(23, 13);
			this.lblCc.TabIndex = 28;
			this.lblCc.Text = "Cc:";
			// 
			// txtEmail2
			// 
			this.txtEmail2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtEmail2.Location = new System.Drawing.Point(58, 20);
			this.txtEmail2.Name = "txtEmail2";
			this.txtEmail2.Size = new System.Drawing.Size(194, 21);
			this.txtEmail2.TabIndex = 1;
			// 
			// lblEmail2
			// 
			this.lblEmail2.Image = ((System.Drawing.Image)(resources.GetObject("lblEmail2.Image")));
			this.lblEmail2.Location = new System.Drawing.Point(8, 22);
			this.lblEmail2.Name = "lblEmail2";
			this.lblEmail2.Size = new System.Drawing.Size(16, 16);
			this.lblEmail2.TabIndex = 26;
			// 
			// txtSmtpServer
			// 
			this.txtSmtpServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSmtpServer.Location = new System.Drawing.Point(58, 99);
			this.txtSmtpServer.Name = "txtSmtpServer";
			this.txtSmtpServer.Size = new System.Drawing.Size(342, 21);
			this.txtSmtpServer.TabIndex = 6;
			// 
			// lblSmptServer
			// 
			this.lblSmptServer.AutoSize = true;
			this.lblSmptServer.Location = new System.Drawing.Point(15, 102);
			this.lblSmptServer.Name = "lblSmptServer";
			this.lblSmptServer.Size = new System.Drawing.Size(37, 13);
			this.lblSmptServer.TabIndex = 33;
			this.lblSmptServer.Text = "SMTP:";
			// 
			// txtSmtpPassword
			// 
			this.txtSmtpPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSmtpPassword.Enabled = false;
			this.txtSmtpPassword.Location = new System.Drawing.Point(274, 144);
			this.txtSmtpPassword.Name = "txtSmtpPassword";
			this.txtSmtpPassword.PasswordChar = '*';
			this.txtSmtpPassword.Size = new System.Drawing.Size(142, 21);
			this.txtSmtpPassword.TabIndex = 10;
			// 
			// lblUser
			// 
			this.lblUser.AutoSize = true;
			this.lblUser.Location = new System.Drawing.Point(20, 148);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(33, 13);
			this.lblUser.TabIndex = 34;
			this.lblUser.Text = "User:";
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(211, 148);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(57, 13);
			this.lblPassword.TabIndex = 32;
			this.lblPassword.Text = "Password:";
			// 
			// panSchedule
			// 
			this.panSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panSchedule.Controls.Add(this.txtSchedule);
			this.panSchedule.Controls.Add(this.btnScheduleEdit);
			this.panSchedule.Controls.Add(this.btnScheduleDelete);
			this.panSchedule.Location = new System.Drawing.Point(80, 304);
			this.panSchedule.Name = "panSchedule";
			this.panSchedule.Size = new System.Drawing.Size(442, 50);
			this.panSchedule.TabIndex = 33;
			// 
			// txtSchedule
			// 
			this.txtSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSchedule.Location = new System.Drawing.Point(0, 0);
			this.txtSchedule.Multiline = true;
			this.txtSchedule.Name = "txtSchedule";
			this.txtSchedule.ReadOnly = true;
			this.txtSchedule.Size = new System.Drawing.Size(360, 48);
			this.txtSchedule.TabIndex = 5;
			// 
			// btnScheduleEdit
			// 
			this.btnScheduleEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnScheduleEdit.Location = new System.Drawing.Point(366, 0);
			this.btnScheduleEdit.Name = "btnScheduleEdit";
			this.btnScheduleEdit.Size = new System.Drawing.Size(75, 23);
			this.btnScheduleEdit.TabIndex = 12;
			this.btnScheduleEdit.Text = "&Edit";
			this.btnScheduleEdit.Click += new System.EventHandler(this.btnScheduleEdit_Click);
			// 
			// btnScheduleDelete
			// 
			this.btnScheduleDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnScheduleDelete.Location = new System.Drawing.Point(366, 26);
			this.btnScheduleDelete.Name = "btnScheduleDelete";
			this.btnScheduleDelete.Size = new System.Drawing.Size(75, 23);
			this.btnScheduleDelete.TabIndex = 13;
			this.btnScheduleDelete.Text = "&Delete";
			this.btnScheduleDelete.Click += new System.EventHandler(this.btnScheduleDelete_Click);
			// 
			// tipLabel1
			// 
			this.tipLabel1.Image = ((System.Drawing.Image)(resources.GetObject("tipLabel1.Image")));
			this.tipLabel1.Location = new System.Drawing.Point(416, 0);
			this.tipLabel1.Name = "tipLabel1";
			this.tipLabel1.Size = new System.Drawing.Size(24, 24);
			this.tipLabel1.TabIndex = 6;
			this.tipLabel1.Tip = "";
			// 
			// chkScheduleEnabled
			// 
			this.chkScheduleEnabled.AutoSize = true;
			this.chkScheduleEnabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkScheduleEnabled.Location = new System.Drawing.Point(24, 284);
			this.chkScheduleEnabled.Name = "chkScheduleEnabled";
			this.chkScheduleEnabled.Size = new System.Drawing.Size(77, 17);
			this.chkScheduleEnabled.TabIndex = 11;
			this.chkScheduleEnabled.Text = "&Schedule";
			this.chkScheduleEnabled.CheckedChanged += new System.EventHandler(this.chkScheduleEnabled_CheckedChanged);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// lblFreeEdition
			// 
			this.lblFreeEdition.AutoSize = true;
			this.lblFreeEdition.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFreeEdition.ForeColor = System.Drawing.Color.Red;
			this.lblFreeEdition.Location = new System.Drawing.Point(107, 285);
			this.lblFreeEdition.Name = "lblFreeEdition";
			this.lblFreeEdition.Size = new System.Drawing.Size(247, 13);
			this.lblFreeEdition.TabIndex = 34;
			this.lblFreeEdition.Text = "This feature is not available in free edition.";
			this.lblFreeEdition.Visible = false;
			// 
			// Form05EmailAndScheduleForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(544, 425);
			this.Controls.Add(this.lblFreeEdition);
			this.Controls.Add(this.chkScheduleEnabled);
			this.Controls.Add(this.panSchedule);
			this.Controls.Add(this.chkEmailEnabled);
			this.Controls.Add(this.panEmail);
			this.Name = "Form05EmailAndScheduleForm";
			this.VisibleChanged += new System.EventHandler(this.Form05EmailAndScheduleForm_VisibleChanged);
			this.Load += new System.EventHandler(this.Form05EmailAndScheduleForm_Load);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.BaseCodeAuditorHeaderBar, 0);
			this.Controls.SetChildIndex(this.panEmail, 0);
			this.Controls.SetChildIndex(this.chkEmailEnabled, 0);
			this.Controls.SetChildIndex(this.panSchedule, 0);
			this.Controls.SetChildIndex(this.chkScheduleEnabled, 0);
			this.Controls.SetChildIndex(this.lblFreeEdition, 0);
			this.panel1.ResumeLayout(false);
			this.panEmail.ResumeLayout(false);
			this.panEmail.PerformLayout();
			this.panSchedule.ResumeLayout(false);
			this.panSchedule.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion

		/// <summary>
		/// Subscribed to Load in InitializeComponent; removing this method requires removing that
		/// subscription too.
		/// </summary>
		private void Form05EmailAndScheduleForm_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Subscribed in InitializeComponent; the report option reaches the data row through its
		/// binding, not through this handler.
		/// </summary>
		private void chkAttachReport_CheckedChanged(object sender, EventArgs e)
		{

		}
	}
}
