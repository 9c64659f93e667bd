/*
 * Shows a fixed list of three supporting tools in a list view, each row with an embedded status
 * picture box and a Download link label. Load builds the rows once, in a fixed order, and the
 * check methods rely on that order by addressing the rows by index. CheckAll reads each tool's
 * install state and version into the Version column and, if asked, starts one worker thread per
 * tool that downloads the published version and compares it with the installed one. Workers report
 * back through setMessage, which marshals onto the UI thread before it sets the tooltip and icon.
 * ToolsChanged reports whether a later check changed any version text.
 */
using System;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.HealthAuditor.Business;
using CYVETO.HealthAuditor.FxCopVSAddIn;
using CYVETO.HealthAuditor.NUnitVSAddIn;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using CYVETO.HealthAuditor.Common;

using ListViewEx = CYVETO.CodeAuditor.WindowsUI.ListViewEx;

namespace CYVETO.HealthAuditor.WindowsUI
{
    /// <summary>
    /// Summary description for ApplicableTools.
    /// </summary>
    public class ApplicableTools : System.Windows.Forms.UserControl
    {
        #region "Enums"

        /// <summary>
        /// Each member's name picks an embedded PNG in getStatusImage, so renaming a member also
        /// requires renaming its image resource. NoChange never loads an image and means the
        /// current icon is kept.
        /// </summary>
        private enum StatusImage
        {
            Pass = 0,
            Fail = 1,
            Warning = 2,
            NoChange = 3
        }
        /// <summary>
        /// setMessage turns each status into a tooltip text and an icon, and stores the status in
        /// the picture box Tag.
        /// </summary>
        public enum ToolStatus
        {
            Error = 0,
            NoInternet = 1,
            NoUpdate = 2,
            UpdateAvailable = 3,
            Installed = 4,
            NotInstalled = 5,
            Checking = 6,
            Initializing = 7
        }

        #endregion

        #region "Connstants"
        /// <summary>
        /// Messages that contain {0} are formatted with the tool name. The rest ignore the name, so
        /// they are the only ones used with the name-less setMessage overload.
        /// </summary>
        private string errorMessage = "There was an error while checking for updates.";
        private string noInternetMessage = "No Internet connection, version status was not checked.";
        private string noUpdateMessage = "You have the latest version installed.";
        private string updateAvailableMessage = "A new version of {0} is available.";
        private string installedMessage = "{0} is installed.";
        private string notInstalledMessage = "{0} is not installed.";
        /// <summary>
        /// Also acts as an in-progress marker: the check methods compare the tooltip text with it
        /// to see whether a worker thread is already running.
        /// </summary>
        private string checkingMessage = "Checking for updates...";
        private string initializingMessage = "Initializing...";
        #endregion

        #region "Controls"
        private System.Windows.Forms.ColumnHeader programColumnHeader;
        private System.Windows.Forms.ColumnHeader versionColumnHeader;
        private System.Windows.Forms.ColumnHeader statusColumnHeader;
        private System.Windows.Forms.ColumnHeader buttonColumnHeader;
        /// <summary>
        /// A 1x22 small image list makes every row 22 pixels high, which leaves room for the
        /// 20-pixel embedded picture boxes.
        /// </summary>
        private System.Windows.Forms.ImageList heightControlImageList;
        private ListViewEx applicableToolsListViewEx;

        private System.Windows.Forms.ToolTip statusToolTip;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These stay null until Load runs the add methods, which create and embed them.
        /// </summary>
        private System.Windows.Forms.PictureBox codeAuditorPictureBox;
        private System.Windows.Forms.PictureBox fxCopPictureBox;
        private System.Windows.Forms.PictureBox nUnitPictureBox;
        #endregion

        /// <summary>
        /// Keeps the three rows from being added a second time if Load runs again.
        /// </summary>
        private bool hasLoaded = false;
        /// <summary>
        /// Only CheckAll sets this, and only ResetToolsChanged clears it.
        /// </summary>
        private bool toolsChanged = false;

        public ApplicableTools()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip and the image list created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.applicableToolsListViewEx = new ListViewEx();
            this.programColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.versionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.statusColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.buttonColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.heightControlImageList = new System.Windows.Forms.ImageList(this.components);
            this.statusToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // applicableToolsListViewEx
            // 
            this.applicableToolsListViewEx.AllowColumnResize = false;
            this.applicableToolsListViewEx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.applicableToolsListViewEx.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                                         this.programColumnHeader,
                                                                                                         this.versionColumnHeader,
                                                                                                         this.statusColumnHeader,
                                                                                                         this.buttonColumnHeader});
            this.applicableToolsListViewEx.FullRowSelect = true;
            this.applicableToolsListViewEx.GridLines = true;
            this.applicableToolsListViewEx.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.applicableToolsListViewEx.Location = new System.Drawing.Point(8, 8);
            this.applicableToolsListViewEx.MultiSelect = false;
            this.applicableToolsListViewEx.Name = "applicableToolsListViewEx";
            this.applicableToolsListViewEx.Size = new System.Drawing.Size(472, 232);
            this.applicableToolsListViewEx.SmallImageList = this.heightControlImageList;
            this.applicableToolsListViewEx.TabIndex = 17;
            this.applicableToolsListViewEx.View = System.Windows.Forms.View.Details;
            // 
            // programColumnHeader
            // 
            this.programColumnHeader.Text = "Program";
            this.programColumnHeader.Width = 240;
            // 
            // versionColumnHeader
            // 
            this.versionColumnHeader.Text = "Version";
            this.versionColumnHeader.Width = 125;
            // 
            // statusColumnHeader
            // 
            this.statusColumnHeader.Text = "";
            this.statusColumnHeader.Width = 22;
            // 
            // buttonColumnHeader
            // 
            this.buttonColumnHeader.Text = "";
            this.buttonColumnHeader.Width = 57;
            // 
            // heightControlImageList
            // 
            this.heightControlImageList.ImageSize = new System.Drawing.Size(1, 22);
            this.heightControlImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ApplicableTools
            // 
            this.Controls.Add(this.applicableToolsListViewEx);
            this.Name = "ApplicableTools";
            this.Size = new System.Drawing.Size(488, 248);
            this.Load += new System.EventHandler(this.ApplicableTools_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region "Helper Methods"

        /// <summary>
        /// Gets the image file which will be dislayed for the specified file
        /// </summary>
        /// <param name="si">Status Image</param>
        /// <returns>An image fomr the specified file</returns>
        private System.Drawing.Image getStatusImage(StatusImage si)
        {
            // The resource name is built from the enum member name, so Warning loads
            // "CYVETO.HealthAuditor.WindowsUI.Images.Warning.png".
            return System.Drawing.Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CYVETO.HealthAuditor.WindowsUI.Images." + si.ToString() + ".png"));
        }

        private void setMessage(ToolStatus toolStatus, PictureBox statusPictureBox)
        {
            // Passes an empty name. Callers use this overload only for Checking, NoUpdate, Error
            // and Initializing, whose messages have no placeholder.
            this.setMessage("", toolStatus, statusPictureBox);
        }

        private void setMessage(string name, ToolStatus toolStatus, PictureBox statusPictureBox)
        {
            // The Tag keeps the last status that was requested, even though the tooltip and icon
            // may be applied later on the UI thread.
            statusPictureBox.Tag = toolStatus;
            switch (toolStatus)
            {
                case ToolStatus.Error:
                    setToolStatus(errorMessage, statusPictureBox, StatusImage.Fail);
                    break;
                case ToolStatus.NoInternet:
                    setToolStatus(noInternetMessage, statusPictureBox, StatusImage.Warning);
                    break;
                case ToolStatus.NoUpdate:
                    setToolStatus(noUpdateMessage, statusPictureBox, StatusImage.Pass);
                    break;
                case ToolStatus.UpdateAvailable:
                    setToolStatus(String.Format(updateAvailableMessage, name), statusPictureBox, StatusImage.Warning);
                    break;
                case ToolStatus.Installed:
                    setToolStatus(String.Format(installedMessage, name), statusPictureBox, StatusImage.Pass);
                    break;
                case ToolStatus.NotInstalled:
                    setToolStatus(String.Format(notInstalledMessage, name), statusPictureBox, StatusImage.Warning);
                    break;
                case ToolStatus.Checking:
                    // Checking changes only the tooltip, so the icon from the previous result
                    // stays visible while the update check runs.
                    setToolStatus(checkingMessage, statusPictureBox, StatusImage.NoChange);
                    break;
                case ToolStatus.Initializing:
                    // This is the state every picture box starts in until the first CheckAll.
                    setToolStatus(initializingMessage, statusPictureBox, StatusImage.Warning);
                    break; ;
            }
        }

        /// <summary>
        /// Has the same signature as setToolStatus, so the method can marshal a call to itself.
        /// </summary>
        private delegate void setToolStatusCallback(string toolTipText, PictureBox statusPictureBox, StatusImage status);

        /// <summary>
        /// Sets the status of a tool.
        /// </summary>
        /// <param name="toolTipText">The tool's status text.</param>
        /// <param name="statusPictureBox">The picture box which needs to be updated.</param>
        /// <param name="status">The status image to show.</param>
        private void setToolStatus(string toolTipText, System.Windows.Forms.PictureBox statusPictureBox, StatusImage status)
        {
            // Worker threads reach this method through setMessage, so InvokeRequired is true for
            // them. The synchronous Invoke re-enters this method on the UI thread, and the worker
            // waits until the change has been applied.
            if (statusPictureBox.InvokeRequired)
            {
                setToolStatusCallback d = new setToolStatusCallback(setToolStatus);
                this.Invoke(d, new object[] { toolTipText, statusPictureBox, status });
                return;
            }
            statusToolTip.SetToolTip(statusPictureBox, toolTipText);
            // NoChange updates the tooltip only and leaves the icon as it is.
            if (status != StatusImage.NoChange)
            {
                statusPictureBox.Image = this.getStatusImage(status);
            }
        }
        #endregion
        #region Methods

        private void ApplicableTools_Load(object sender, System.EventArgs e)
        {
            // This order fixes the row indices 0, 1 and 2 that the check methods read, and the
            // embedded positions their controls occupy.
            if (!hasLoaded)
            {
                this.addTorteRia();
                this.addMicrosoftFxCop();
                this.addNUnit();
                hasLoaded = true;
            }
        }

        /// <summary>
        /// Checks the status of all the tools.
        /// </summary>
        /// <param name="checkLatest">Determines whether to check if the tool is the latest version.</param>
        public void CheckAll(bool checkLatest)
        {
            // Takes a snapshot of the Version column so it can be compared after the checks.
            string currentTools = "";
            foreach (ListViewItem item in this.applicableToolsListViewEx.Items)
            {
                // Version texts are joined without a separator, so only the whole column is
                // compared, not each tool.
                currentTools += item.SubItems[1].Text;
            }

            // These calls need Load to have created the rows and picture boxes. They set the
            // version text at once, while any update checks finish later on worker threads and
            // never touch the Version column.
            this.checkTorteRia(codeAuditorPictureBox, checkLatest);
            this.checkMicrosoftFxCop(fxCopPictureBox, checkLatest);
            this.checkNUnit(nUnitPictureBox, checkLatest);
            
            string updatedTools = "";
            foreach (ListViewItem item in this.applicableToolsListViewEx.Items)
            {
                updatedTools += item.SubItems[1].Text;
            }
            if (currentTools != "" && currentTools != updatedTools)
            {
                toolsChanged = true;
            }
        }

        /// <summary>
        /// True once a CheckAll after the first has seen the Version column change.
        /// </summary>
        public bool ToolsChanged
        {
            get
            {
                return toolsChanged;
            }
        }

        /// <summary>
        /// Lets the caller acknowledge a change so the next CheckAll starts from false.
        /// </summary>
        public void ResetToolsChanged()
        {
            toolsChanged = false;
        }

        private PictureBox newListViewPictureBox()
        {
            // At 20x20 pixels it fits the 22-pixel status column and row height, and StretchImage
            // scales each status PNG to that size.
            PictureBox pb = new PictureBox();
            pb.Width = 20;
            pb.Height = 20;
            pb.SizeMode = PictureBoxSizeMode.StretchImage;
            // Sets the Initializing tooltip and warning icon, so the cell is never blank before
            // the first check.
            this.setMessage(ToolStatus.Initializing, pb);
            return pb;
        }
        
        private LinkLabel newListViewLinkLabel()
        {
            // At 55 pixels wide it fits the 57-pixel button column. The caller puts the target URL
            // in Tag.
            LinkLabel ll = new LinkLabel();
            ll.Width = 55;
            ll.Height = 16;
            ll.Text = "Download";
            return ll;
        }

        private void newLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Uri link;
            // Tag holds the URL string set by an add method, or the one a later FxCop check
            // replaced it with. Only an absolute http or https URL is opened.
            if (tryGetWebLink((sender as LinkLabel).Tag.ToString(), out link))
            {
                global::CYVETO.CodeAuditor.WindowsUI.Common.Open(link.AbsoluteUri);
            }
        }

        private static bool tryGetWebLink(string url, out Uri link)
        {
            // Anything that is not an absolute URL, or that uses another scheme such as file,
            // returns false, so the click does nothing.
            return Uri.TryCreate(url, UriKind.Absolute, out link)
                && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps);
        }
        #region CYVETO Code Auditor
        private void addTorteRia()
        {
            // This becomes row 0, the row checkTorteRia writes to.
            ListViewItem lvi = applicableToolsListViewEx.Items.Add("CYVETO Code Auditor");
            lvi.SubItems.Add("");
            this.codeAuditorPictureBox = newListViewPictureBox();
            // The picture box goes into the status position (2, 0) and the link label into (3, 0).
            // The widths of those columns were sized for these controls.
            this.applicableToolsListViewEx.AddEmbeddedControl(this.codeAuditorPictureBox, 2, 0, DockStyle.None);
            
            LinkLabel ll = newListViewLinkLabel();
            ll.LinkClicked += new LinkLabelLinkClickedEventHandler(newLinkLabel_LinkClicked);
            // The default download page opened by the link label.
            ll.Tag = "http://www.vendor.example/CodeAuditor/";

            this.applicableToolsListViewEx.AddEmbeddedControl(ll, 3, 0, DockStyle.None);
        }

        private void checkTorteRia(PictureBox statusPictureBox, bool checkForUpdate)
        {
            // Counts as installed only when the registry gives a location that actually contains
            // TorteRia.exe.
            if (isTorteRiaInstalled())
            {  
                // Shows only major.minor, for example "3.2", because getTorteRiaVersion
                // asks getVersionInfo for no build number.
                this.applicableToolsListViewEx.Items[0].SubItems[1].Text = getTorteRiaVersion();
                // While an earlier update check runs, its checking text stays for the guard below.
                if (statusToolTip.GetToolTip(statusPictureBox) != checkingMessage)
                    this.setMessage("CYVETO Code Auditor", ToolStatus.Installed, statusPictureBox);
                if (checkForUpdate)
                {
                    if (CYVETO.Framework.Utilities.ProductUpdate.IsConnectedToInternet())
                    {
                        // If the tooltip already shows the checking text, an earlier worker has
                        // not finished yet, so no second thread is started.
                        if (statusToolTip.GetToolTip(statusPictureBox) != checkingMessage)
                        {
                            // The marker is set before the thread starts, so a CheckAll that
                            // follows right away already sees it.
                            setMessage(ToolStatus.Checking, statusPictureBox);
                            System.Threading.Thread t = new System.Threading.Thread(isTorteRiaLatestVersion);
                            t.Start();
                        }
                    }
                    else
                    {
                        this.setMessage("CYVETO Code Auditor", ToolStatus.NoInternet, this.codeAuditorPictureBox);
                    }
                }
            }
            else
            {
                // A missing tool shows "n/a", which is also what the ToolsChanged comparison sees.
                this.applicableToolsListViewEx.Items[0].SubItems[1].Text = "n/a";
                this.setMessage("CYVETO Code Auditor", ToolStatus.NotInstalled, statusPictureBox);
            }
        }

        private bool isTorteRiaInstalled()
        {
            // readRegistry can return null or empty, and getTorteRiaPath returns empty
            // when the exe is absent. Either way the tool counts as not installed.
            return !String.IsNullOrEmpty(getTorteRiaPath());
        }

        private void isTorteRiaLatestVersion()
        {
            try
            {
                // Runs on a worker thread. The installed major.minor is compared as a number read
                // with a dot in any culture, so "3.2" becomes 3.2.
                string currentInstalledVersion = getTorteRiaVersion();
                double currentInstalledVersionValue = Convert.ToDouble(currentInstalledVersion, System.Globalization.CultureInfo.InvariantCulture);
                using (System.IO.StreamReader sr = GetWebStream("http://www.vendor.example/download/TorteRia.ini"))
                {
                    // The first line of the downloaded file must match this header exactly. If it
                    // does not, execution falls through to the Error status below.
                    if (sr.ReadLine() == "[WiseUpdate]")
                    {
                        string line = sr.ReadLine();  
                        //The version line must be of the form: \w*Version\w*\s*=\s*(?<Value>.*)   
                        Regex r = new Regex(@"Version\w*\s*=\s*(?<Value>.*)");
                        // Only the second line is searched for the version value.
                        Match m = r.Match(line);
                        if (m.Success)
                        {
                            line = m.Groups["Value"].Value;
                            // A published 3.4 against an installed 3.2 gives UpdateAvailable. An
                            // equal or lower published value gives NoUpdate.
                            double latestVersionAvailableValue = Convert.ToDouble(line, System.Globalization.CultureInfo.InvariantCulture);
                            if (latestVersionAvailableValue > currentInstalledVersionValue)
                            {           
                                setMessage("CYVETO Code Auditor", ToolStatus.UpdateAvailable, this.codeAuditorPictureBox);
                            }
                            else
                            {
                                setMessage(ToolStatus.NoUpdate, this.codeAuditorPictureBox);
                            }
                            // Returning here skips the Error status, which is reached only when
                            // the header or the version line does not match.
                            return;
                        }
                    }
                }
                setMessage(ToolStatus.Error, this.codeAuditorPictureBox);
            }
            catch
            {
                // Any failure, such as a network error or a value that cannot be parsed, shows the
                // Error status.
                setMessage(ToolStatus.Error, this.codeAuditorPictureBox);
            }
        }
        private string getTorteRiaVersion()
        {
            // Passing false returns major.minor only, the format that
            // isTorteRiaLatestVersion converts to a double.
            return getVersionInfo(System.IO.Path.Combine(getTorteRiaPath(), "TorteRia.exe"), false);
        }

        private string getTorteRiaPath()
        {
            string torteRiaInstallationDirectory = string.Empty;
            // Reads the InstallationLocation value under HKLM. The result is empty when the key is
            // missing and null when the value is missing.
            torteRiaInstallationDirectory = readRegistry(Registry.LocalMachine, @"SOFTWARE\CYVETO\CYVETO Code Auditor", "InstallationLocation");
            if (!string.IsNullOrEmpty(torteRiaInstallationDirectory))
            {
                try
                {
                    // For a moment this variable holds the full exe path, which is used for the
                    // existence test.
                    torteRiaInstallationDirectory = System.IO.Path.Combine(torteRiaInstallationDirectory, "TorteRia.exe");
                    if (System.IO.File.Exists(torteRiaInstallationDirectory))
                    {
                        // Only when the exe exists is the value cut back to its directory and
                        // returned.
                        torteRiaInstallationDirectory = System.IO.Path.GetDirectoryName(torteRiaInstallationDirectory);
                    }
                    else
                    {
                        torteRiaInstallationDirectory = String.Empty;
                    }
                }
                catch (ArgumentException ex)
                {
                    // Path.Combine throws ArgumentException for a registry value with invalid path
                    // characters. The error is shown and the tool is treated as not installed.
                    CYVETO.HealthAuditor.Business.Common.ShowErrorMessage(ex);
                    torteRiaInstallationDirectory = String.Empty;
                }
            }
            return torteRiaInstallationDirectory;
        }
        #endregion

        #region Microsoft FxCop
        private void addMicrosoftFxCop()
        {
            // This becomes row 1, the row checkMicrosoftFxCop writes to and whose link the update
            // check may retarget.
            ListViewItem lvi = applicableToolsListViewEx.Items.Add("Microsoft FxCop");
            lvi.SubItems.Add("");
            this.fxCopPictureBox = newListViewPictureBox();
            this.applicableToolsListViewEx.AddEmbeddedControl(this.fxCopPictureBox, 2, 1, DockStyle.None);
            
            LinkLabel ll = newListViewLinkLabel();
            ll.LinkClicked += new LinkLabelLinkClickedEventHandler(newLinkLabel_LinkClicked);
            // isMicrosoftFxCopLatestVersion may replace this Tag with a URL from the version feed.
            ll.Tag = "http://www.vendor.example/Redirect/CYVETOHealthAuditorApp_gotdotnetfxcop.htm";

            this.applicableToolsListViewEx.AddEmbeddedControl(ll, 3, 1, DockStyle.None);
        }

        private void checkMicrosoftFxCop(PictureBox statusPictureBox, bool checkForUpdate)
        {        
            if (isMicrosoftFxCopInstalled())
            {   
                // The full product version is cut to two parts, so "1.35.60623.0" is shown as
                // "1.35".
                this.applicableToolsListViewEx.Items[1].SubItems[1].Text = new Version(getMicrosoftFxCopVersion()).ToString(2);
                if (statusToolTip.GetToolTip(statusPictureBox) != checkingMessage)
                    setMessage("Microsoft FxCop", ToolStatus.Installed, statusPictureBox);
                if (checkForUpdate)
                {
                    if (CYVETO.Framework.Utilities.ProductUpdate.IsConnectedToInternet())
                    {
                        // The same guard as for row 0: no second worker starts while the tooltip
                        // shows the checking text.
                        if (statusToolTip.GetToolTip(statusPictureBox) != checkingMessage)
                        {
                            setMessage(ToolStatus.Checking, statusPictureBox);
                            System.Threading.Thread t = new System.Threading.Thread(isMicrosoftFxCopLatestVersion);
                            t.Start();
                        }
                    }
                    else
                    {
                        this.setMessage("Microsoft FxCop", ToolStatus.NoInternet, this.fxCopPictureBox);
                    }
                }
            }
            else
            {
                this.applicableToolsListViewEx.Items[1].SubItems[1].Text = "n/a";
                this.setMessage("Microsoft FxCop", ToolStatus.NotInstalled, statusPictureBox);
            }
        }

        /// <summary>
        /// Detection is left to FxCopAuditProvider, and a new instance is created for each query.
        /// </summary>
        private bool isMicrosoftFxCopInstalled()
        {
            FxCopAuditProvider fxCopAuditProvider = new FxCopAuditProvider();
            return fxCopAuditProvider.IsFxCopInstalled();
        }

        private void isMicrosoftFxCopLatestVersion()
        {
            try
            {
                string currentInstalledVersion = getMicrosoftFxCopVersion();
                // The response is read line by line: the first line is the latest version and the
                // second a download URL.
                using (System.IO.StreamReader sr = GetWebStream("http://go.microsoft.com/fwlink/?linkid=35823&clcid=0x409"))
                {
                    string latestVersionAvailable = sr.ReadLine();
                    Version currentInstalledVersionValue = new Version(currentInstalledVersion);
                    Version latestVersionAvailableValue = new Version(latestVersionAvailable);
                    // Version's == compares values, so "1.35.60623.0" on both sides counts as
                    // equal.
                    if (currentInstalledVersionValue == latestVersionAvailableValue)
                    {                            
                        setMessage(ToolStatus.NoUpdate, this.fxCopPictureBox);
                    }
                    else if (latestVersionAvailableValue == getNewerVersion(currentInstalledVersionValue, latestVersionAvailableValue))
                    {
                        setMessage("Microsoft FxCop", ToolStatus.UpdateAvailable, this.fxCopPictureBox);
                        // The second line is read only when an update is reported.
                        string url = sr.ReadLine();
                        Uri link;
                        if (tryGetWebLink(url, out link))
                        {
                            // Points the Download link at position (3, 1), the FxCop row, to the
                            // published URL. If the URL is not an absolute http or https URL, the
                            // default Tag is kept.
                            this.applicableToolsListViewEx.GetEmbeddedControl(3, 1).Tag = link.AbsoluteUri;
                        }
                    }
                    else
                    {
                        // Reached when the installed version counts as newer than the published
                        // one.
                        setMessage(ToolStatus.NoUpdate, this.fxCopPictureBox);
                    }
                }
            }
            catch
            {
                // Network errors, a missing line, or an unparsable version all end here.
                setMessage(ToolStatus.Error, this.fxCopPictureBox);
            }
        }
        private string getMicrosoftFxCopVersion()
        {
            // Passing true returns the full ProductVersion string, so Version parsing here and in
            // checkMicrosoftFxCop sees every part.
            return getVersionInfo(System.IO.Path.Combine(getMicrosoftFxCopPath(), "fxcop.exe"), true);
        }
        private string getMicrosoftFxCopPath()
        {
            FxCopAuditProvider fxCopAuditProvider = new FxCopAuditProvider();
            // The location comes from FxCopAuditProvider's GetFxCopPath property.
            return fxCopAuditProvider.GetFxCopPath;
        }
        #endregion

        #region NUnit
        private void addNUnit()
        {
            // This becomes row 2, the row checkNUnit writes to.
            ListViewItem lvi = applicableToolsListViewEx.Items.Add("NUnit");
            lvi.SubItems.Add("");
            this.nUnitPictureBox = newListViewPictureBox();
            this.applicableToolsListViewEx.AddEmbeddedControl(this.nUnitPictureBox, 2, 2, DockStyle.None);
            
            LinkLabel ll = newListViewLinkLabel();
            ll.LinkClicked += new LinkLabelLinkClickedEventHandler(newLinkLabel_LinkClicked);
            ll.Tag = "http://www.vendor.example/Redirect/CYVETOHealthAuditorApp_NUnit.htm";

            this.applicableToolsListViewEx.AddEmbeddedControl(ll, 3, 2, DockStyle.None);
        }

        private void checkNUnit(PictureBox statusPictureBox, bool checkForUpdate)
        {
            if (isNUnitInstalled())
            {   
                this.applicableToolsListViewEx.Items[2].SubItems[1].Text = new Version(getNUnitVersion()).ToString(2);
                if (statusToolTip.GetToolTip(statusPictureBox) != checkingMessage)
                    setMessage("NUnit", ToolStatus.Installed, statusPictureBox);
                if (checkForUpdate)
                {
                    if (CYVETO.Framework.Utilities.ProductUpdate.IsConnectedToInternet())
                    {
                        // The same checking-marker guard used for the other rows.
                        if (statusToolTip.GetToolTip(statusPictureBox) != checkingMessage)
                        {
                            setMessage(ToolStatus.Checking, statusPictureBox);
                            System.Threading.Thread t = new System.Threading.Thread(isNUnitLatestVersion);
                            t.Start();
                        }
                    }
                    else
                    {
                        this.setMessage("NUnit", ToolStatus.NoInternet, this.nUnitPictureBox);
                    }
                }
            }
            else
            {
                this.applicableToolsListViewEx.Items[2].SubItems[1].Text = "n/a";
                this.setMessage("NUnit", ToolStatus.NotInstalled, statusPictureBox);
            }
        }

        private bool isNUnitInstalled()
        {
            NUnitAuditProvider nUnitAuditProvider = new NUnitAuditProvider();
            return nUnitAuditProvider.IsNUnitInstalled();
        }

        private void isNUnitLatestVersion()
        {
            try
            {
                string currentInstalledVersion = getNUnitVersion();
                // Only the first line, the published version, is read from this file. The Download
                // link is never retargeted for NUnit.
                using (System.IO.StreamReader sr = GetWebStream("http://www.vendor.example/HealthAuditor/NUnitVersion.txt"))
                {
                    string latestVersionAvailable = sr.ReadLine(); 
                    Version currentInstalledVersionValue = new Version(currentInstalledVersion);
                    Version latestVersionAvailableValue = new Version(latestVersionAvailable);
                    // The comparison follows the same steps as the FxCop check: equal, newer by
                    // getNewerVersion, or otherwise up to date.
                    if (currentInstalledVersionValue == latestVersionAvailableValue)
                    {                            
                        setMessage(ToolStatus.NoUpdate, this.nUnitPictureBox);
                    }
                    else if (latestVersionAvailableValue == getNewerVersion(currentInstalledVersionValue, latestVersionAvailableValue))
                    {
                        setMessage("NUnit", ToolStatus.UpdateAvailable, this.nUnitPictureBox);
                    }
                    else
                    {
                        setMessage(ToolStatus.NoUpdate, this.nUnitPictureBox);
                    }
                }
            }
            catch
            {
                // Any exception during the download or the version parsing shows the Error status.
                setMessage(ToolStatus.Error, this.nUnitPictureBox);
            }
        }
        private string getNUnitVersion()
        {
            // The version comes from nunit-gui.exe in the folder reported by NUnitAuditProvider.
            return getVersionInfo(System.IO.Path.Combine(getNUnitPath(), "nunit-gui.exe"), true);
        }
        private string getNUnitPath()
        {
            NUnitAuditProvider nUnitAuditProvider = new NUnitAuditProvider();
            return nUnitAuditProvider.GetNUnitPath;
        }
        #endregion

        private string readRegistry(RegistryKey baseRegistry, string subKey, string keyName)
        {
            try
            {             
                RegistryKey r = baseRegistry;
                // A missing subkey gives an empty string, which callers treat as not installed.
                using (RegistryKey rSubKey = r.OpenSubKey(subKey))
                {
                    if (rSubKey == null)
                        return string.Empty;
                    else
                        return (string)rSubKey.GetValue(keyName);
                }
            }
            catch (ObjectDisposedException ex)
            {
                // Only ObjectDisposedException and SecurityException are caught here, shown, and
                // turned into an empty result. Other exceptions reach the caller.
                CYVETO.HealthAuditor.Business.Common.ShowErrorMessage(ex);
            }
            catch (System.Security.SecurityException ex)
            {
                CYVETO.HealthAuditor.Business.Common.ShowErrorMessage(ex);
            }
            return string.Empty;
        }

        private System.IO.StreamReader GetWebStream(string URL)
        {
            // A malformed URL throws here, and that reaches the caller's catch, which shows Error.
            Uri serverUri = new Uri(URL);
            System.Net.WebRequest webReq = System.Net.WebRequest.Create(serverUri);
            // Sends the current Windows user's default credentials with the first request.
            webReq.PreAuthenticate = true;
            webReq.Credentials = System.Net.CredentialCache.DefaultCredentials;
            System.Net.WebResponse webResp = webReq.GetResponse();
            System.IO.Stream responseStream = webResp.GetResponseStream();
            // The reader wraps the response stream, and callers dispose it through their using
            // blocks.
            return new System.IO.StreamReader(responseStream);
        }

        private string getVersionInfo(string filePath, bool getBuildNumber)
        {
            string versionNumber = string.Empty;
            try
            {
                if (!getBuildNumber)
                {
                    int major = System.Diagnostics.FileVersionInfo.GetVersionInfo(filePath).ProductMajorPart;
                    versionNumber = major.ToString() + "." + System.Diagnostics.FileVersionInfo.GetVersionInfo(filePath).ProductMinorPart.ToString();
                }
                else
                {
                    // Returns the ProductVersion string unchanged, for example "1.35.60623.0".
                    versionNumber = System.Diagnostics.FileVersionInfo.GetVersionInfo(filePath).ProductVersion.ToString();
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                // A missing file shows an error message and returns an empty string.
                CYVETO.HealthAuditor.Business.Common.ShowErrorMessage(filePath + " not found.");
            }
            return versionNumber;
        }

        /// <summary>
        /// Returns whichever version is newer, reading minors of different lengths as decimal
        /// fractions. For example, 1.35 against 1.4 gives 1.4, although Version's own comparison
        /// would pick 1.35.
        /// </summary>
        private Version getNewerVersion(Version v1, Version v2)
        {
            // When the majors differ, the ordinary Version comparison decides.
            if (v1.Major != v2.Major)
            {
                return (v1 > v2) ? v1 : v2;
            }
            int a;
            int b;
            // With the same number of minor digits, the ordinary comparison is used, and it also
            // weighs build and revision.
            if (v1.Minor.ToString().Length == v2.Minor.ToString().Length)
            {
                return (v1 > v2) ? v1 : v2;
            }
            a = v1.Minor;
            b = v2.Minor;
            // The shorter minor is padded with trailing zeros to the longer one's length. For 1.35
            // against 1.4, b goes from 4 to 40, and since 35 < 40, v2 is returned.
            if (a.ToString().Length > b.ToString().Length)
            {
                b = int.Parse(b.ToString().PadRight(a.ToString().Length, '0'));
            }
            else
            {
                a = int.Parse(a.ToString().PadRight(b.ToString().Length, '0'));
            }
            // Only the padded minors decide here, so build and revision are ignored. A tie, such
            // as 1.4 against 1.40, returns v2.
            return (a > b) ? v1 : v2;
        }

        #endregion
    }
}
