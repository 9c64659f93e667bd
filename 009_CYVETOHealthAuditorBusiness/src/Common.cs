/*
 * Static helpers shared by the auditing tool. The product name and version are read from the
 * executing assembly and joined into MessageBoxTitle, which titles every error dialog and the
 * progress form. The settings-file checks, CreateEmptyXml and the option loaders all rely on paths
 * and loading done by Configuration. Option values come from a provider's pages and are then
 * passed with a tab name to Configuration.LoadTabSettings. One progress form is kept in a static
 * field, so ShowProgressForm and CloseProgressForm are meant to be called as a pair.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Collections.Specialized;
using System.Data;
using CYVETO.HealthAuditor.Common;

namespace CYVETO.HealthAuditor.Business
{
    /// <summary>
    /// This is a static class contain some common methods and propertes.
    /// </summary>
    public sealed class Common
    {
        /// <summary>
        /// The private constructor stops instances from being made, so every member is reached
        /// through the class name.
        /// </summary>
        private Common()
        {
        }

        /// <summary>
        /// Get the product name.
        /// </summary>
        public static string ProductName
        {
            get
            {
                Assembly me = Assembly.GetExecutingAssembly();
                // The false argument skips inherited attributes. Indexing [0] requires the
                // assembly to carry an AssemblyProduct attribute; without one it throws
                // IndexOutOfRangeException.
                object[] attributes = me.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // there will be only one instance of this attribute.
                return ((AssemblyProductAttribute)attributes[0]).Product.ToString();
            }

        }

        /// <summary>
        /// Get the product version.
        /// </summary>
        public static string ProductVersion
        {
            get
            {
                Assembly me = Assembly.GetExecutingAssembly();
                int major = me.GetName().Version.Major;
                return major.ToString() + "." + me.GetName().Version.Minor.ToString();
            }
        }

        /// <summary>
        /// Check whether the AddIn.xml exists.
        /// </summary>
        /// <returns></returns>
        public static bool IsAddInXmlExists()
        {
            // File.Exists returns false rather than throwing for a null or empty path or an
            // unreadable location, so false does not prove the file is absent.
            return File.Exists(Configuration.AddinXmlFilename);
        }

        /// <summary>
        /// Check whether the solution xml exists.
        /// </summary>
        /// <returns></returns>
        public static bool IsSolutionXmlExists()
        {
            return File.Exists(Configuration.SolutionXmlFilename);
        }

        /// <summary>
        /// Check whether the solution scan list xml exists.
        /// </summary>
        /// <returns></returns>
        public static bool IsSolutionScanListXmlExists()
        {
            return File.Exists(Configuration.SolutionScanListXmlFilename);
        }

        /// <summary>
        /// The message box title, which is ProductName + ProductVersion.
        /// </summary>
        public static string MessageBoxTitle
        {
            get
            {
                // With a product "Auditor" and version 2.1, the title is "Auditor 2.1".
                return ProductName + " " + ProductVersion;
            }
        }

        /// <summary>
        /// Show error message.
        /// </summary>
        /// <param name="ex">Exception object.</param>
        public static void ShowErrorMessage(Exception ex)
        {
            // ex.ToString() shows the exception type, message, inner exceptions and stack trace,
            // not just the message.
            MessageBox.Show(
                ex.ToString(),
                MessageBoxTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// Show error message.
        /// </summary>
        /// <param name="errorMessage">error message.</param>
        public static void ShowErrorMessage(string errorMessage)
        {
            MessageBox.Show(
                errorMessage,
                MessageBoxTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// Show audit provider error message.
        /// </summary>
        /// <param name="auditProviderName">audit provider name.</param>
        /// <param name="ex">Exception object.</param>
        public static void ShowAuditProviderErrorMessage(string auditProviderName, Exception ex)
        {
            // The text is built here and passed to the string overload, so the dialog keeps the
            // same title and icon as other errors.
            ShowErrorMessage(
                auditProviderName + ": An error has occurred.\n\n" +
                "The error message:\n\n" +
                ex.ToString());
        }
        
        /// <summary>
        /// Show audit provider error message.
        /// </summary>
        /// <param name="auditProviderName">audit provider name.</param>
        public static void ShowAuditProviderErrorMessage(string auditProviderName)
        {
            ShowErrorMessage(auditProviderName + ": An error has occurred.");
        }

        /// <summary>
        /// The solution xml file name.
        /// </summary>
        public static readonly string SolutionXmlFileName = "SolutionSettings.config";

        /// <summary>
        /// Create an emtpy xml file which only contain a dataset.
        /// </summary>
        /// <param name="xmlLocation"></param>
        public static void CreateEmptyXml(string xmlLocation)
        {
            // CreateDirectory does nothing if the folder already exists. It makes only the config
            // folder, not the folder of xmlLocation, so WriteXml succeeds only when xmlLocation's
            // folder already exists or is that config folder.
            Directory.CreateDirectory(GetConfigFolder);
            DataSet ds = new DataSet(Configuration.DataSetName);
            // A DataSet with no tables writes a file holding only a root element named after
            // Configuration.DataSetName.
            ds.WriteXml(xmlLocation);
        }

        /// <summary>
        /// Get the config folder. It is ApplicationData + "\\CYVETO\\CYVETO Health Auditor".
        /// ApplicationData is typically a hide folder in "Document and Settings\<user name>" in English Windows.
        /// </summary>
        public static string GetConfigFolder
        {
            get
            {
                // The subfolder is appended with a literal backslash, so the result is a
                // Windows-style path under the user's roaming application data.
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                    + @"\CYVETO\CYVETO Health Auditor";
            }
        }

        /// <summary>
        /// Return the folder which contain the CYVETO.HealthAuditor.Business.dll.
        /// </summary>
        /// <returns></returns>
        public static string HealthAuditorDllLocation()
        {
            string strLocation = Assembly.GetExecutingAssembly().Location;
            // Path.GetDirectoryName strips the file name, leaving the folder that holds this
            // assembly.
            strLocation = Path.GetDirectoryName(strLocation);
            return strLocation;
        }

        /// <summary>
        /// Get the code auditor file name.
        /// </summary>
        public static readonly string CodeAuditorFileName = "codeAuditor.TorteRia";

        /// <summary>
        /// Get the fxcop auditor file name.
        /// </summary>
        public static readonly string FxCopFileName = "fxcop.FxCop";

        /// <summary>
        /// Get options of the page.
        /// </summary>
        /// <param name="auditProviderName">audit provider name.</param>
        /// <param name="pageBase">options page.</param>
        /// <returns></returns>
        public static StringDictionary GetOptionsItemSettings(string auditProviderName, IOptionsPageBase pageBase)
        {
            // The page's Options and the provider name are passed to
            // Configuration.LoadTabSettings, and that same dictionary object is returned. The name
            // is used as given, unlike GetAllOptionsItems, which removes spaces first.
            StringDictionary options = pageBase.Options;
            Configuration.LoadTabSettings(auditProviderName, options);
            return options;
        }

        /// <summary>
        /// Get options of all options pages
        /// </summary>
        /// <param name="auditProvider">audit provider.</param>
        /// <returns></returns>
        public static StringDictionary GetAllOptionsItems(IAuditProvider auditProvider)
        {
            try
            {
                //Because for all pages, each item can just be added once.
                //so needs to keep a copy in it.

                StringDictionary allPagesOptions = new StringDictionary();

                // Each control is cast in the foreach. A control that is not an
                // AuditProviderOptionsPageBase throws InvalidCastException, which the catch below
                // turns into an error dialog.
                foreach (AuditProviderOptionsPageBase control in auditProvider.GetUIControls())
                {
                    IOptionsPageBase page = (IOptionsPageBase)control;
                    if (page.Options != null && page.Options.Count > 0)
                    {
                        foreach (DictionaryEntry entry in page.Options)
                        {
                            // StringDictionary keys are case-insensitive, and Add throws
                            // ArgumentException on a repeated key. If two pages define the same
                            // key, the whole call fails through the catch. A null value makes
                            // ToString throw as well.
                            allPagesOptions.Add(entry.Key.ToString(), entry.Value.ToString());
                        }

                        //get from XML
                        string tabName = auditProvider.AuditProviderName.Replace(" ", "");
                        // This runs once for each non-empty page, each time over the whole
                        // dictionary built so far, not only the current page's entries.
                        Configuration.LoadTabSettings(tabName, allPagesOptions);
                    }
                }
                return allPagesOptions;
            }
            catch (Exception ex)
            {
                // Any failure shows a dialog titled with the provider name and returns null, so
                // callers must handle a null result.
                ShowAuditProviderErrorMessage(auditProvider.AuditProviderName, ex);
                return null;
            }
        }

        /// <summary>
        /// Check whether the scan list is valid and the tool can resore the data (projects or solutions) or not.
        /// </summary>
        /// <param name="projs">all project list.</param>
        /// <param name="AuditProviderName">It can be CodeAuditor or Fxcop.</param>
        /// <param name="row">current project row.</param>
        /// <returns></returns>
        public static bool CheckProjectWithAuditProvider(Project[] projs, string AuditProviderName, ProjectsToScanDataSet.ProjectsRow row)
        {
            foreach (Project proj in projs)
            {
                // The provider test compares the argument with the row and does not depend on
                // proj. If it fails, no project can match, and the method returns false after the
                // loop.
                if (proj.Name == row.Name && AuditProviderName == row.AuditProvider)
                {
                    try
                    {
                        // Enum.Parse is case-sensitive and also accepts numeric strings. A null
                        // row.ProjectType throws ArgumentNullException, which is an
                        // ArgumentException and is caught below.
                        if (proj.ProjectType == (ProjectType)Enum.Parse(typeof(ProjectType), row.ProjectType))
                        {
                            return true;
                        }
                    }
                    catch (System.ArgumentException)
                    {
                        // An unparseable type ends the search at once, so later projects with the
                        // same name are not tried.
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The progress form.
        /// </summary>
        private static CYVETO.Framework.WindowsUI.ProgressForm pf = null;

        /// <summary>
        /// Show the progress form.
        /// </summary>
        /// <param name="title">form title</param>
        public static void ShowProgressForm(string title)
        {
            // With title "Scanning", this gives "Scanning – Auditor 2.1", using an en dash as
            // separator.
            string pageTitle = string.Format("{0} – {1} {2}", title, Common.ProductName, Common.ProductVersion);
            pf = new CYVETO.Framework.WindowsUI.ProgressForm(pageTitle);
            pf.ShowInTaskbar = true;
            pf.StartPosition = FormStartPosition.CenterScreen;
            // The user cannot cancel, and the bar only moves from 50 on show to 100 on close, so
            // it marks that work is running rather than measuring it.
            pf.CancelEnabled = false;
            pf.Message = "Please wait while the operation is being completed.";
            // Show is modeless and returns at once, so the caller carries on while the form stays
            // open. The field holds only the latest form, and CloseProgressForm acts on that one.
            pf.Show();
            pf.ProgressValue = 50;
        }

        /// <summary>
        /// close the progress form.
        /// </summary>
        public static void CloseProgressForm()
        {
            // Calling this without a prior ShowProgressForm, or calling it twice, does nothing.
            if (pf != null)
            {
                pf.ProgressValue = 100;
                pf.Close();
                // Clearing the field lets the next ShowProgressForm start fresh and makes a
                // repeated close do nothing.
                pf = null;
            }

        }

        /// <summary>
        /// The solution scan list xml file name.
        /// </summary>
        public static readonly string SolutionScanListXmlFileName = "SolutionScanList.config";

        /// <summary>
        /// Returns true if the supplied data is numeric only.
        /// </summary>
        /// <param name="inputData"></param>
        /// <returns></returns>
        public static bool IsNumeric(string inputData)
        {
            // The pattern needs one or more digits, so "" and "-5" and "1.5" give false. .NET's \d
            // also matches non-ASCII Unicode digits, and $ also matches before a final newline, so
            // "12\n" gives true. A null input makes Match throw ArgumentNullException.
            Regex r = new Regex("^\\d+$");
            Match m = r.Match(inputData);

            return m.Success;
        }
        
        /// <summary>
        /// Returns true if auditProvider is an CYVETO audit provider
        /// </summary>
        /// <param name="auditProvider"></param>
        /// <returns></returns>
        public static bool IsCYVETOAuditProvider(IAuditProvider auditProvider)
        {
            // The comparison is exact and case-sensitive, so "FxCop" matches but "fxcop" or
            // "CodeAuditor" without the space does not.
            string[] cyvetoAuditProviderNames = new string[] { "Code Auditor", "FxCop", "NUnit" };
            // Array.IndexOf returns -1 when no element is equal, so any index from 0 up means the
            // name is in the list.
            if (Array.IndexOf(cyvetoAuditProviderNames, auditProvider.AuditProviderName) > -1)
            {
                return true;
            }
            return false;
        }
    }
}
