/*
 * Provides the shared window that each wizard step derives from. The back, next and cancel
 * buttons, and the menu provider's close and exit requests, all route into virtual OnBack, OnNext
 * and OnCancel hooks that steps override. A step moves on through DisplayForm, which puts the next
 * form where this one stands, titles it, shows it and hides this one. Open and Save As load or
 * write settings through the application instance, and a successful load always returns to the
 * welcome form. On load each step copies its size and footer layout from the welcome form, and the
 * paint handler draws a red footer while IsRedLine is set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Common;
using CYVETO.Framework.WindowsUI;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Diagnostics;
using Path = System.IO.Path;

namespace CYVETO.CodeAuditor.WindowsUI
{
	public class BaseForm : CYVETO.Framework.WindowsUI.BaseForm
	{
		private System.Windows.Forms.Button btnBack;
		protected System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuHelp;
		protected System.Windows.Forms.MainMenu m_MainMenu;
		private System.Windows.Forms.MenuItem mnuFileByReport;
		protected System.Windows.Forms.Panel panel1;
		private System.ComponentModel.IContainer components;
		protected CodeAuditorHeaderBar BaseCodeAuditorHeaderBar;
		protected internal System.Windows.Forms.Label label1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem openMenuItem;
		private System.Windows.Forms.MenuItem saveMenuItem;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.MenuItem mnuTools;
		private System.Windows.Forms.MenuItem optionsMenuItem;
		private MenuFunctionProvider menuFunctionProvider1;
		/// <summary>
		/// Backing field for IsRedLine; the paint handler reads it to choose between the plain
		/// separator label and the painted red footer.
		/// </summary>
		private bool useRedLine=false;

		public BaseForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.openMenuItem = new System.Windows.Forms.MenuItem();
			this.saveMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuFileByReport = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.m_MainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.mnuTools = new System.Windows.Forms.MenuItem();
			this.optionsMenuItem = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.menuFunctionProvider1 = new CYVETO.Framework.WindowsUI.MenuFunctionProvider();
			this.label1 = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.BaseCodeAuditorHeaderBar = new CYVETO.CodeAuditor.WindowsUI.CodeAuditorHeaderBar();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(8, 0);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(75, 23);
			this.btnBack.TabIndex = 18;
			this.btnBack.Text = "< &Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(168, 0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 17;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(88, 0);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(75, 23);
			this.btnNext.TabIndex = 16;
			this.btnNext.Text = "&Next >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.menuFunctionProvider1.SetMenuFunction(this.mnuFile, CYVETO.Framework.WindowsUI.MenuFunctions.None);
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.openMenuItem,
																					this.saveMenuItem,
																					this.menuItem3,
																					this.mnuFileByReport});
			this.mnuFile.Text = "&File";
			// 
			// openMenuItem
			// 
			this.openMenuItem.Index = 0;
			this.menuFunctionProvider1.SetMenuFunction(this.openMenuItem, CYVETO.Framework.WindowsUI.MenuFunctions.None);
			this.openMenuItem.Text = "&Open...";
			this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
			// 
			// saveMenuItem
			// 
			this.saveMenuItem.Index = 1;
			this.menuFunctionProvider1.SetMenuFunction(this.saveMenuItem, CYVETO.Framework.WindowsUI.MenuFunctions.None);
			this.saveMenuItem.Text = "&Save As...";
			this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuFunctionProvider1.SetMenuFunction(this.menuItem3, CYVETO.Framework.WindowsUI.MenuFunctions.None);
			this.menuItem3.Text = "-";
			// 
			// mnuFileByReport
			// 
			this.mnuFileByReport.Index = 3;
			this.menuFunctionProvider1.SetMenuFunction(this.mnuFileByReport, CYVETO.Framework.WindowsUI.MenuFunctions.None);
			this.mnuFileByReport.Text = "&View Last Report";
			this.mnuFileByReport.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 2;
			this.menuFunctionProvider1.SetMenuFunction(this.mnuHelp, CYVETO.Framework.WindowsUI.MenuFunctions.None);
			this.mnuHelp.Text = "&Help";
			// 
			// m_MainMenu
			// 
			this.m_MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuFile,
																					   this.mnuTools,
																					   this.mnuHelp});
			// 
			// mnuTools
			// 
			this.mnuTools.Index = 1;
			this.menuFunctionProvider1.SetMenuFunction(this.mnuTools, CYVETO.Framework.WindowsUI.MenuFunctions.None);
			this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.optionsMenuItem});
			this.mnuTools.Text = "&Tools";
			// 
			// optionsMenuItem
			// 
			this.optionsMenuItem.Index = 0;
			this.menuFunctionProvider1.SetMenuFunction(this.optionsMenuItem, CYVETO.Framework.WindowsUI.MenuFunctions.None);
			this.optionsMenuItem.Text = "&Options...";
			this.optionsMenuItem.Click += new System.EventHandler(this.optionsMenuItem_Click);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnBack);
			this.panel1.Controls.Add(this.btnNext);
			this.panel1.Location = new System.Drawing.Point(278, 300);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(248, 23);
			this.panel1.TabIndex = 22;
			// 
			// menuFunctionProvider1
			// 
			this.menuFunctionProvider1.GenerateDefaultToolMenu = false;
			this.menuFunctionProvider1.KnowledgeBaseUrl = "http://www.vendor.example/kb/KBResult.aspx?searchOn=ProdID&searchFor=CODAUD";
			this.menuFunctionProvider1.ParentForm = this;
			this.menuFunctionProvider1.UserGuideUrl = "http://www.vendor.example/CodeAuditor/UserGuide.aspx";
			this.menuFunctionProvider1.CloseRequest += new System.EventHandler(this.mnuExit_Click);
			this.menuFunctionProvider1.ExitRequest += new System.EventHandler(this.mnuExit_Click);
			this.menuFunctionProvider1.AboutRequest += new System.EventHandler(this.mnuAbout_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(0, 287);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(552, 2);
			this.label1.TabIndex = 21;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Code Auditor Setting File (*.TorteRia)|*.TorteRia";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "TorteRia";
			this.saveFileDialog1.Filter = "Code Auditor Setting File (*.TorteRia)|*.TorteRia";
			// 
			// BaseCodeAuditorHeaderBar
			// 
			this.BaseCodeAuditorHeaderBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(241)), ((System.Byte)(243)));
			this.BaseCodeAuditorHeaderBar.Description = null;
			this.BaseCodeAuditorHeaderBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.BaseCodeAuditorHeaderBar.HeaderImage = null;
			this.BaseCodeAuditorHeaderBar.HeaderStyle = CYVETO.CodeAuditor.WindowsUI.CodeAuditorHeaderBar.Style.BigHeader;
			this.BaseCodeAuditorHeaderBar.Location = new System.Drawing.Point(0, 0);
			this.BaseCodeAuditorHeaderBar.Name = "BaseCodeAuditorHeaderBar";
			this.BaseCodeAuditorHeaderBar.Size = new System.Drawing.Size(544, 100);
			this.BaseCodeAuditorHeaderBar.TabIndex = 23;
			this.BaseCodeAuditorHeaderBar.Title = null;
			// 
			// BaseForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(544, 334);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.BaseCodeAuditorHeaderBar);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Menu = this.m_MainMenu;
			this.Name = "BaseForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "CYVETO Code Auditor";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.BaseForm_Paint);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaseForm_FormClosing);
			this.Load += new System.EventHandler(this.BaseForm_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs when Next is clicked; empty here, so a step that does not override it does nothing.
		/// </summary>
		protected virtual void OnNext()
		{
		}

		/// <summary>
		/// The target takes this form's location so the wizard seems to stay in place; this form is
		/// hidden rather than closed, so it can be shown again.
		/// </summary>
		protected void DisplayForm(BaseForm form)
		{
			form.Location = this.Location;

			// combine job name in the form
			Job currentJob = Job.GetCurrentJob();
			string formTitle = "CYVETO Code Auditor " + CodeAuditorApplication.GetVersionString();
			if (currentJob == null)
			{
				form.Text = formTitle;				
			}
			else
			{
				// For example, a job named "Nightly" gives "Nightly - " followed by the base
				// title.
				form.Text = currentJob.JobName + " - " + formTitle;
			}

			// custom setting file name
			if (CodeAuditorConfiguration.Instance.isCustomSettings)
			{
				// Assigned after the job title, so a custom settings file name replaces the job
				// name.
				form.Text = CodeAuditorApplication.Instance.ConfigFileName + " - " + formTitle;
			}

			form.Show();
			this.Hide();
		}

		/// <summary>
		/// Reached from Cancel and from the menu exit and close requests; by default it asks the
		/// application to confirm exit.
		/// </summary>
		protected virtual void OnCancel()
		{
			CodeAuditorApplication.Instance.ApplicationExitConfirm();
		}

		protected virtual void OnFinish()
		{
			CodeAuditorApplication.Instance.ApplicationExitConfirm();

		}

		protected virtual void OnBack()
		{
		}




		private void btnNext_Click(object sender, System.EventArgs e)
		{
			this.OnNext();
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			this.OnBack();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.OnCancel();
		}



		/// <summary>
		/// Routes menu close and exit through OnCancel, so a step's override applies to them as
		/// well.
		/// </summary>
		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			this.OnCancel();
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			CodeAuditorApplication.Instance.About();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{			
			this.OpenReport();
		}

		/// <summary>
		/// Does nothing without a current job. The path is the report output folder plus the job
		/// name with illegal characters stripped plus " - Standard Report.xml", so job "A" gives "A
		/// - Standard Report.xml" in that folder.
		/// </summary>
		public void OpenReport()
		{
			if (Job.GetCurrentJob() == null)
				return;

			string fileName = Path.Combine(Settings.Default.ReportOutputFolder,
				CommHelper.StripIllegalCharacters(Job.GetCurrentJob().JobName) + " - Standard Report.xml");

			if (File.Exists(fileName))
			{
				try
				{					
					// The quotes keep a path containing spaces as one argument to the browser.
					Process.Start(getDefaultBrowser(), "\"" + fileName + "\"");

				}
				catch (System.ComponentModel.Win32Exception p)
				{
					// Win32 errors with other codes are caught without any message.
					if(p.NativeErrorCode == 2)
					{
						//The system cannot find the file specified.
						MessageBoxHelper.ShowError(this, "There was an error while trying to open system default Internet browser." 
							+ System.Environment.NewLine + getDefaultBrowser() + " cannot be located correctly or file not found.");
					}
					else if (p.NativeErrorCode == 5)
					{
						//Access is denied. 
						MessageBoxHelper.ShowError(this, "You do not have permission to open system default Internet browser.");
					}
				}
			}
			else
			{
			MessageBoxHelper.ShowWarning(this, "Previous report cannot be found. Please re-scan the job again.");
			}
		}
		
		/// <summary>
		/// Reads the default value under HTTP\shell\open\command in the classes root. The regex
		/// skips leading quotes and captures text up to ".exe", so "\"C:\B\b.exe\" \"%1\"" yields
		/// C:\B\b.exe. Returns the configured browser (Common.DefaultBrowser, iexplore.exe by
		/// default) when the key is missing, the value is empty or unmatched, or the read throws.
		/// </summary>
		private string getDefaultBrowser()
		{
			try
			{
				RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey("HTTP\\shell\\open\\command");
				
				if(registryKey!=null)
				{
					string keyValue = (string)registryKey.GetValue("");
				
					if (keyValue!=null && keyValue!="")
					{
						Match m = Regex.Match(keyValue,"(?ix-smn: (?:\"*)(?<EXE>.*.exe))");

						if (m.Success) 
						{
							return m.Groups["EXE"].Value;
						}
					}
				}
				//if anything wrong, return the configured browser or the Internet Explorer default
				return Common.DefaultBrowser;
			}
			catch(Exception)
			{
				return Common.DefaultBrowser;
			}
		}

		/// <summary>
		/// Same as the full overload, with no format or parse handlers.
		/// </summary>
		protected Binding ChangeBinding(ControlBindingsCollection bindings,
			string propertyName, object dataSource, string dataMember)
		{
			return ChangeBinding(bindings, propertyName, dataSource, dataMember, null, null);
		}

		/// <summary>
		/// Removes any binding already on the property first, because the collection rejects a
		/// second binding to the same property. Format and Parse handlers are attached before the
		/// binding is added.
		/// </summary>
		protected Binding ChangeBinding(ControlBindingsCollection bindings, 
			string propertyName, object dataSource, string dataMember, 
			ConvertEventHandler eFormat, ConvertEventHandler eParse)
		{
			Binding b = bindings[propertyName];
			if (b != null)
			{
				// remove old one
				bindings.Remove(b);
			}

			b = new Binding(propertyName , dataSource, dataMember);
			if (eFormat != null)
				b.Format += eFormat;
			if (eParse != null)
				b.Parse += eParse;

			bindings.Add(b);
			return b;
		}

		/// <summary>
		/// These properties let derived steps enable or disable the private buttons and the report
		/// menu.
		/// </summary>
		protected bool IsBackEnabled {
			get { return btnBack.Enabled; }
			set { btnBack.Enabled = value;}
		}

		protected bool IsNextEnabled {
			get { return btnNext.Enabled; }
			set { btnNext.Enabled = value;}
		}

		protected bool IsCloseEnabled {
			get { return btnCancel.Enabled;}
			set { btnCancel.Enabled = value;}
		}

		protected bool IsViewReportEnabled {
			get { return mnuFileByReport.Enabled;}
			set { mnuFileByReport.Enabled = value;}
		}		

		/// <summary>
		/// The layout copy is skipped in the designer; sizable forms also get a footer nudge and a
		/// minimum size.
		/// </summary>
		private void BaseForm_Load(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
				fixFormSizeAndFooter();
			}
			if(FormBorderStyle == FormBorderStyle.Sizable) {
				fixSizableForm();
			}
		}

		private void fixFormSizeAndFooter()
		{
			// The welcome form is recognised by its Name. Every other step takes its size and
			// footer positions from the welcome form, so all steps share one layout.
			if (this.Name != "Form01WelcomeForm")
			{
				//get first form
				Form01WelcomeForm firstForm = Form01WelcomeForm.GetForm01WelcomeForm;

				// Mono lays out visible children only, so a hidden control anchored to the bottom
				// (such as a trial notice) would keep its place when the size changes; each one is
				// put back at the distance from the bottom edge it had.
				System.Collections.Generic.Dictionary<Control, int> bottomDistances = new System.Collections.Generic.Dictionary<Control, int>();
				foreach (Control control in this.Controls)
				{
					if ((control.Anchor & (AnchorStyles.Top | AnchorStyles.Bottom)) == AnchorStyles.Bottom)
					{
						bottomDistances[control] = this.ClientSize.Height - control.Bottom;
					}
				}

				this.Size = firstForm.Size;
				foreach (System.Collections.Generic.KeyValuePair<Control, int> distance in bottomDistances)
				{
					distance.Key.Top = this.ClientSize.Height - distance.Value - distance.Key.Height;
				}
				panel1.Location = firstForm.panel1.Location;
				label1.Location = firstForm.label1.Location;
			}
		}

		/// <summary>
		/// Moves the footer up and left by one pixel and makes the current size the minimum, so
		/// resizing can only enlarge the form.
		/// </summary>
		private void fixSizableForm() {
			label1.Top -= 1;
			panel1.Top -= 1;
			panel1.Left -= 1;
			
			MinimumSize=Size;

			SizeGripStyle=SizeGripStyle.Show;
		}

		public bool IsRedLine
		{
			set
			{
				// Repaints only when the value actually changes.
				if (useRedLine != value)
				{
					useRedLine = value;
					this.Invalidate();
				}
			}
			get
			{
				return useRedLine;
			}
		}

		/// <summary>
		/// When set, hides the separator label and paints a 2-pixel bar from bright to darker red
		/// at the label's top, across the form's width. It then fills everything below with light
		/// gray, the same colour given to the button panel so the two blend.
		/// </summary>
		private void BaseForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (useRedLine)
			{
				label1.Visible=false;
				LinearGradientBrush gb = new LinearGradientBrush(new Point(0, label1.Top), 
					new Point(this.Width, label1.Top + 2),
					Color.FromArgb(255, 0, 0), Color.FromArgb(188, 3, 1));
				e.Graphics.FillRectangle(gb, gb.Rectangle);

				Color lavLightGray = Color.FromArgb(0xef, 0xef, 0xef);
				panel1.BackColor=lavLightGray;
				SolidBrush b=new SolidBrush(lavLightGray);
				Rectangle myrect=new Rectangle(0, label1.Top + 2,Width, Height-label1.Top-2);
				e.Graphics.FillRectangle(b,myrect);
			}
		}

		private void saveMenuItem_Click(object sender, System.EventArgs e)
		{
			this.OnSave();
		}

		private void openMenuItem_Click(object sender, System.EventArgs e)
		{
			this.OnOpen();
		}

		/// <summary>
		/// Returns 1 when a settings file is loaded and the welcome form is shown, and -1 on cancel
		/// or on a handled error. FileLoadException shows as a warning, ApplicationException as an
		/// error, and other exceptions propagate.
		/// </summary>
		protected virtual int OnOpen()
		{
			try
			{
				DialogResult myResult = this.openFileDialog1.ShowDialog();
				
				if (myResult == DialogResult.OK)
				{
					CodeAuditorApplication.Instance.LoadConfig(this.openFileDialog1.FileName);

					//always goto Form01WeclomeForm
					Form01WelcomeForm form = Form01WelcomeForm.GetForm01WelcomeForm;
					form.Location = this.Location;
					form.Show();
					// When this is the welcome form itself, it stays visible.
					if (!this.Equals(form)){
						this.Hide();
					}					
					return 1;
				}
				else
				{
					return -1;
				}		
			}
			catch (FileLoadException ex) 
			{
				MessageBoxHelper.ShowWarning(this, ex.Message);
			}
			catch (ApplicationException ex) 
			{
				MessageBoxHelper.ShowError(this, ex.Message);
			}
			return -1;
		}

		/// <summary>
		/// Writes settings only when the dialog returns OK; an ApplicationException is shown as a
		/// warning.
		/// </summary>
		protected virtual void OnSave()
		{
			try
			{
				DialogResult myResult = this.saveFileDialog1.ShowDialog();
				
				if (myResult == DialogResult.OK)
				{
					CodeAuditorApplication.Instance.WriteConfig(this.saveFileDialog1.FileName);
				}				
			}
			catch (ApplicationException ex)
			{
				MessageBoxHelper.ShowWarning(this, ex.Message);				
			}			
		}

		private void optionsMenuItem_Click(object sender, System.EventArgs e)
		{
			this.openOptionsForm();
		}

		protected void openOptionsForm()
		{
			OptionsForm optionsForm = new OptionsForm();
			// Modal, with this form as owner.
			optionsForm.ShowDialog(this);
		}

		private void BaseForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Hands the closing arguments to the application's exit confirmation, so every way of
			// closing a step goes through it.
			CodeAuditorApplication.Instance.ApplicationExitConfirm(e);
		}
	}
}
