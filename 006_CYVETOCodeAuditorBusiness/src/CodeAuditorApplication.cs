/*
 * Acts as the process-wide hub between the forms and the data and rule layers. The static
 * constructor builds a single instance, which checks registration and restores the shared settings
 * dataset. Callers then load a rule database with ReloadDatabase, check its schema with
 * ValidateDatabaseVersion, and create or list rules; all of these read and add rows in the one
 * CodeAuditorDst dataset held here. ApplicationExitConfirm closes the loop: it asks the user,
 * saves that dataset through DataAccess, stores the settings as XML for the next start, and exits.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using CYVETO.Framework.WindowsUI;
using CYVETO.Framework.Registration;
using CYVETO.CodeAuditor.Data;
using CYVETO.CodeAuditor.Common;
using CYVETO.CodeAuditor.Business.Rules;
using Microsoft.Win32;

namespace CYVETO.CodeAuditor.Business
{
    /// <summary>
    /// Provides an interface between the UI and the Data and Business layers.
    /// </summary>
    public class CodeAuditorApplication
    {
        /// <summary>
        /// Shared product text used in dialogs, the registration object and the about-box fallback.
        /// Because these are consts, they are compiled into callers, and reading them does not run
        /// the static constructor.
        /// </summary>
        public const string ProductName = "CYVETO Code Auditor";
        public const string ProductComponentName = "Automate your Code Reviews";
        public const string ProductDescription = "Consistent code is crucial to future development and maintenance, take control of your code and automatically review your web apps and projects - and giving you more opportunity to spend time where it really matters. ";
        public const string ProductIniUrl = "http://www.vendor.example/download/CodeAuditor.ini";
        /// <summary>
        /// These two addresses are handed, with the description, to the Registration object that
        /// Secure builds.
        /// </summary>
        public const string ProductInformationURL = "http://www.vendor.example/Products/ProdCategoryList.aspx";
        public const string ProductDocumentationURL = "http://www.vendor.example/codeauditor/";

        /// <summary>
        /// Runs once, on first use of Instance or any other static member except the consts. The
        /// private constructor, with its registration check and settings load, therefore runs at
        /// that moment.
        /// </summary>
        static CodeAuditorApplication()
        {
            CodeAuditorApplication.instance = new CodeAuditorApplication();
        }

        /// <summary>
        /// The only way to reach the object, so every caller shares the same dataset, data access
        /// and exit state.
        /// </summary>
        public static CodeAuditorApplication Instance
        {
            get { return CodeAuditorApplication.instance; }
        }

        /// <summary>
        /// Gets the application's version Major, Minor and Build numbers..
        /// </summary>      
        public static Version GetVersion()
        {
            // Returns the full four-part assembly version; GetVersionString keeps only part of it.
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        public static string GetVersionString()
        {
            return GetVersion().ToString(2);
        }

        // storage for this information
        private string _configFilePath = String.Empty;
        private string _Job = String.Empty;
        /// <summary>
        /// Read only by ConfirmExit; while true, the exit question is shown.
        /// </summary>
        private bool _ShouldConfirmExit = true;
        /// <summary>
        /// Set by CheckRegistration when the constructor runs. IsRegistered reads this cached value
        /// rather than asking Registration again.
        /// </summary>
        private RegistrationStatus _RegStatus;
        /// <summary>
        /// Created lazily by the Secure property and read only through it.
        /// </summary>
        private Registration _Reg;
        /// <summary>
        /// This field and _DataAccess are replaced together by ReloadDatabase and stay null until
        /// it first succeeds, which TrySave checks for.
        /// </summary>
        private CodeAuditorDataSet _CodeAuditorDst;
        private Data.Data _DataAccess;
        /// <summary>
        /// Assigned by callers; ReportController.LogUsage uses it to choose where run statistics
        /// are taken from.
        /// </summary>
        private RunType _runType;
        private bool _isReplaceEnabled;
        //prevent Exit from running twice.
        private bool _exiting;

        /// <summary>
        /// Order matters: registration is checked first, then a fresh settings dataset replaces the
        /// shared one and discards its earlier contents. Exactly one of three paths fills it. A
        /// custom-settings run gets a single Args row seeded with the configured DbPath. Otherwise
        /// a stored LastSettings string is read back as XML, or, when none is stored, the same
        /// single default row is added.
        /// </summary>
        private CodeAuditorApplication()
        {
            CheckRegistration();
            CodeAuditorConfiguration.CodeAuditorSettingDataSet = new CodeAuditorArgsDataSet();
            // don't use the last settings when running the application with a custom setting
            if (CodeAuditorConfiguration.Instance.isCustomSettings)
            {
                // if we are running from the command line the default values are empty
                //so we added a custom setting argument - user can use -settings <file_name> 
                CodeAuditorConfiguration.CodeAuditorSettingDataSet.Args.AddArgsRow("", "", "", false, CodeAuditorConfiguration.Instance.DbPath, false, "");
                return;
            }
            // Holds the XML that ApplicationExitConfirm saved from this dataset at the previous
            // exit.
            string strLastSettings = CodeAuditorConfiguration.Instance.LastSettings;
            if (strLastSettings != string.Empty)
            {
                // from 11.17.xxxx to 11.18.xxxx, xml format was changed, so we need to modify xml file
                strLastSettings = strLastSettings.Replace("<Email>", "<ShouldSendEmail>");
                strLastSettings = strLastSettings.Replace("</Email>", "</ShouldSendEmail>");
                CodeAuditorConfiguration.CodeAuditorSettingDataSet.ReadXml(new StringReader(strLastSettings));
                // Returning right after ReadXml keeps the default Args row below from being added
                // on top of the restored one.
                return;
            }
            CodeAuditorConfiguration.CodeAuditorSettingDataSet.Args.AddArgsRow("", "", "", false, CodeAuditorConfiguration.Instance.DbPath, false, "");
            return;
        }

        #region Public
        /// <summary>
        /// Only the file-name part of ConfigFilePath; with no config loaded, the path is empty and
        /// so is this.
        /// </summary>
        public string ConfigFileName
        {
            get { return System.IO.Path.GetFileName(ConfigFilePath); }
        }

        /// <summary>
        /// Set by LoadConfig; the protected setter also lets derived classes change it.
        /// </summary>
        public string ConfigFilePath
        {
            get { return _configFilePath; }
            protected set { _configFilePath = value; }
        }

        public bool IsReplaceEnabled
        {
            get { return _isReplaceEnabled; }
            set { _isReplaceEnabled = value; }
        }

        public CYVETO.CodeAuditor.Data.Data DataAccess
        {
            get { return this._DataAccess; }
        }

        public CodeAuditorDataSet CodeAuditorDst
        {
            get { return this._CodeAuditorDst; }
        }
        #endregion

        #region Public Constants
        /// <summary>
        /// Fixed file names only; nothing here joins them to a directory.
        /// </summary>
        public string DbTool
        {
            get { return "DbDiff.exe"; }
        }

        public string DbName
        {
            get { return "TorteRia.mdb"; }
        }

        /// <summary>
        /// Looked up in the registry on every read and never cached. Null when the key or value is
        /// absent or the read fails.
        /// </summary>
        public string InstallationPath
        {
            get { return ReadRegistrationKey(this.regKey); }
        }

        public string SelectedJob
        {
            get { return this._Job; }
            set
            {
                this._Job = value;

                // Writes into the first Args row only when the shared settings dataset exists and
                // has at least one row. That row is part of the XML ApplicationExitConfirm later
                // stores as LastSettings.
                if (CodeAuditorConfiguration.CodeAuditorSettingDataSet != null && CodeAuditorConfiguration.CodeAuditorSettingDataSet.Args.Rows.Count > 0)
                {
                    CodeAuditorConfiguration.CodeAuditorSettingDataSet.Args.Rows[0]["Job"] = this._Job;
                }
            }
        }

        #endregion

        #region Registration and About
        /// <summary>
        /// Get registration status internally for performance.
        /// </summary>
        public bool IsRegistered
        {
            // The status is cached at construction, so a registration completed in the about box
            // is not seen here until the application restarts, which is what About tells the user.
            get { return _RegStatus == RegistrationStatus.Valid; }
        }

        /// <summary>
        /// Asks Secure for its registration state, runs it together with the byte array below
        /// through Secure.Decrypt, and keeps the result as the cached status. The constructor calls
        /// this before loading any settings.
        /// </summary>
        public void CheckRegistration()
        {
            byte[] cipherText = 
			{
				0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,
				0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,
				0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,
				0x00,0x00
			};
            _RegStatus = Secure.Decrypt(Secure.IsRegistered(true), cipherText);
        }

        /// <summary>
        /// Builds the Registration object on first use and reuses it afterwards. Any status other
        /// than Valid is lowered to ReadOnly right after construction, so a freshly built object is
        /// either Valid or ReadOnly.
        /// </summary>
        protected Registration Secure
        {
            get
            {
                if (_Reg == null)
                {
                    _Reg = new Registration(enumRegisterType.RegisterProduct, 0, CodeAuditorApplication.ProductName, Assembly.GetExecutingAssembly().GetName().Version,
                        CodeAuditorApplication.ProductDescription,
                                               CodeAuditorApplication.ProductDocumentationURL,
                                               CodeAuditorApplication.ProductInformationURL);
                    if (_Reg.RegistrationStatus != RegistrationStatus.Valid)
                        _Reg.RegistrationStatus = RegistrationStatus.ReadOnly;
                }

                return _Reg;
            }
        }

        public RunType RunType
        {
            get { return this._runType; }
            set { this._runType = value; }
        }

        #endregion

        #region Private
        #region Private Constants
        /// <summary>
        /// Registry location used by ReadRegistrationKey: the value named by regKey, under subKey,
        /// in HKEY_LOCAL_MACHINE.
        /// </summary>
        private string regKey = "InstallationLocation";
        private RegistryKey baseRegistry = Registry.LocalMachine;
        private string subKey = @"SOFTWARE\CYVETO\CYVETO Code Auditor\";
        /// <summary>
        /// Assigned by the static constructor; it holds null until that runs.
        /// </summary>
        private static CodeAuditorApplication instance;
        #endregion

        #endregion

        /// <summary>
        /// Records the path, sets the isCustomSettings flag, then passes the path and the shared
        /// settings dataset to ConfigurationHelper. Reaching
        /// this method needs Instance, so the constructor has already run by the time the flag is
        /// set.
        /// </summary>
        public void LoadConfig(string configFilePath)
        {
            ConfigFilePath = configFilePath;
            CodeAuditorConfiguration.Instance.isCustomSettings = true;
            ConfigurationHelper.ConfigurationDataSet(this.ConfigFilePath, CodeAuditorConfiguration.CodeAuditorSettingDataSet);
        }

        #region Creating New Rules

        /// <summary>
        /// Currently there is no support for a GUI in deleting or manipulating rule IDs, so this method
        /// calculates the next free rule ID.
        /// </summary>
        /// <returns></returns>
        private int GetUniqueRuleID()
        {
            int startFrom = 1;
            // Ends up one greater than the largest RuleID in the Rule table. For IDs 3, 7 and 5
            // the loop gives 4, then 8, and keeps 8. With an empty table the loop never runs and
            // the result is 1.
            int nextRuleID = 0;

            Regex regex = new Regex(@"^New Rule (\d+)$", RegexOptions.IgnoreCase);

            CodeAuditorDataSet.RuleDataTable rules = CodeAuditorDst.Rule;
            foreach (CodeAuditorDataSet.RuleRow row in rules.Rows)
            {
                Match match = regex.Match(row.RuleName);
                if (match.Success)
                {
                    int num = int.Parse(match.Groups[1].Value);
                    if (startFrom <= num)
                    {
                        startFrom = num + 1;
                    }
                }
                // The zero test lets the first row set the value even when its RuleID is negative;
                // a first ID of -10 gives -9.
                if (nextRuleID == 0 || nextRuleID <= row.RuleID)
                {
                    nextRuleID = row.RuleID + 1;
                }
            }
            return nextRuleID == 0 ? 1 : nextRuleID;
        }


		/// <summary>
		/// Each Create method takes a row already added to the Rule table and sets RuleType, which
		/// GetRule later switches on to rebuild the same rule class. The row stays in the dataset
		/// even if the returned object is discarded.
		/// </summary>
		public RegexRule CreateNewRegexRule()
		{
			CodeAuditorDataSet.RuleRow newRow = CreateNewRuleRow();
			newRow.RuleType = (int) RuleType.RegexRule;
			return new RegexRule(newRow);
		}

        public XmlValidateRule CreateNewXmlValidateRule()
        {
            CodeAuditorDataSet.RuleRow newRow = CreateNewRuleRow();
            newRow.RuleType = (int)RuleType.XmlValidateRule;
            return new XmlValidateRule(newRow);
        }

		public CYVETO.CodeAuditor.Business.Rules.WildcardRule CreateNewWildcardRule()
		{
			CodeAuditorDataSet.RuleRow newRow = CreateNewRuleRow();
			newRow.RuleType = (int) RuleType.WildcardRule;
			return new WildcardRule(newRow);
		}

        public SnippetRule CreateNewSnippetRule(SnippetLanguage language)
        {
            CodeAuditorDataSet.RuleRow newRow = CreateNewRuleRow();
            // Any language other than CSharp is stored as the Visual Basic snippet type; the
            // language is also passed to SnippetRule directly.
            if (language == SnippetLanguage.CSharp)
            {
                newRow.RuleType = (int) RuleType.SnippetCSharp;
            }
            else
            {
                newRow.RuleType = (int) RuleType.SnippetVisualBasicRule;
            }
            return new SnippetRule(newRow, language);
        }

        /// <summary>
        /// To prevent each rule from copying what they want, we now have this central creation point.
        /// That way if the database changes it is easier to manage
        /// </summary>
        /// <returns></returns>
        private CodeAuditorDataSet.RuleRow CreateNewRuleRow()
        {
            // The row is added to the table before returning, so the next GetUniqueRuleID sees it
            // and two creations in a row get consecutive IDs. Nothing reaches the database until
            // TrySave runs.
            CodeAuditorDataSet.RuleDataTable table = CodeAuditorDst.Rule;
            CodeAuditorDataSet.RuleRow row = table.NewRuleRow();
            row.RuleID = GetUniqueRuleID();
            // The name follows the ID, so ID 8 gives "New Rule 8".
            row.RuleName = string.Format("New Rule {0}", row.RuleID);
            row.RuleNote = string.Empty;
            row.CheckWhat = (short)RegexSearchType.FileContent;
            row.ShouldExist = false;
            row.ShouldReplace = false;
            row.SearchString = string.Empty;
            // One timestamp serves both fields, so they start out equal.
            row.DateCreated = row.DateUpdated = DateTime.Now;
            // Records the current Windows user and machine as creator and updater, in the form
            // user/machine.
            row.EmpCreated = row.EmpUpdated = System.Environment.UserName + "/" + System.Environment.MachineName;
            table.AddRuleRow(row);
            return row;
        }

        #endregion
       
		/// <summary>
		/// Gets all rules with a RuleID greater than zero from the database.
		/// </summary>
		/// <returns></returns>
		public Rule[] GetRules()
        {
            // Uses DataTable.Select filter syntax, so rows with zero or negative IDs are left out.
            System.Data.DataRow[] newRows = CodeAuditorDst.Rule.Select("RuleID > 0");
            Rule[] rules = new Rule[newRows.Length];

			for (int i = 0; i < rules.Length; i++)
			{
                // An entry is null when the row's RuleType matches none of GetRule's cases.
                rules[i] = GetRule((CodeAuditorDataSet.RuleRow)newRows[i]);
			}

			return rules;
		}

        /// <summary>
        /// This method creates the rule object that matches the type of the rule row.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public Rule GetRule(CodeAuditorDataSet.RuleRow row)
        {
            // Returns null for a RuleType value not listed below. SnippetRule is the one class
            // shared by two types; they are told apart by the language argument.
            Rule rule = null;
			switch ((RuleType) row.RuleType)
			{
			case RuleType.RegexRule:
                rule = new RegexRule(row);
				break;
			case RuleType.WildcardRule:
                rule = new WildcardRule(row);
				break;
			case RuleType.XmlValidateRule:
                rule = new XmlValidateRule(row);
				break;
            case RuleType.SnippetVisualBasicRule:
                rule = new SnippetRule(row, SnippetLanguage.VisualBasic);
				break;
            case RuleType.SnippetCSharp:
                rule = new SnippetRule(row, SnippetLanguage.CSharp);
				break;
			}
            return rule;
        }
        /// <summary>
        /// This methods removes the current database and loads the new one.
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public bool ReloadDatabase(string dbPath)
        {
			// get new dataset and access
            CodeAuditorDataSet newDst = new CodeAuditorDataSet();
			// The new dataset is fully loaded before any check, and the current fields are
			// replaced only after IsValid passes, so a bad path leaves the previously loaded
			// database in use.
			Data.Data newAccess = new Data.Data(CYVETO.CodeAuditor.Common.CodeAuditorConfiguration.Instance.GetDbConnectionString(dbPath));
            newAccess.LoadDataSet(newDst);

			// if data access is invalid inform caller, and dont save
            if (!newAccess.IsValid)
				return false;

			// if valid over write existing data with new
			this._DataAccess = newAccess;
			// Both fields are swapped together, so DataAccess always saves the dataset it loaded.
			this._CodeAuditorDst = newDst;

			return true;
        }

        /// <summary>
        /// if the version number does not matchup with the version number in the database and the user did not accept the upgrade, return false.
        /// otherwise there is no need to upgrade the database, or the version has already been upgraded, return true.
        /// </summary>
        /// <param name="dbPath">database path</param>
        /// <param name="autoUpgradeDatabase">if this value equals try, database will be upgraded without any further comfirmation</param>
        /// <returns></returns>
        public bool ValidateDatabaseVersion(string dbPath, bool autoUpgradeDatabase)
        {
            try
            {
                // Treats the last row of the version table as the current schema version. With no
                // rows the index is -1, the row lookup throws IndexOutOfRangeException, and the
                // catch below turns that into the "not a Code Auditor database" error.
                int versionCount = CodeAuditorDst._zsVersion.Rows.Count-1;
                string strDbVersion = CodeAuditorDst._zsVersion[versionCount].Version;
                // A version string not in Version's dotted format throws here, and this method
                // does not catch it.
                Version dbVersion = new Version(strDbVersion);
                // The reset branch runs when IsDatabaseVersionOutdated returns false, which
                // happens when the application's major.minor is greater than the database version.
                // An app at 1.3 against a database at 1.2.9 is reset; an app at 1.2 against 1.2.5
                // is not.
                if (!IsDatabaseVersionOutdated(dbVersion))
                {
                    if (autoUpgradeDatabase)
                    {
                        // reset database file.
                        CommHelper.resetDataBaseFile(dbPath);
                    }
                    else
                    {
                        // ask the user to upgrade if he/she wants to do so.
                        string strDestDbName = System.IO.Path.GetFileName(CommHelper.CreateNewFileName(CommHelper.GetzzFileName(dbPath)));
                        string strMessage = String.Format("The database of rules is of an old schema it will be replaced." +
                            Environment.NewLine +
                            "More Information:" +
                            Environment.NewLine + Environment.NewLine +
                            "The old schema database will be renamed from {0} to {1}.", dbPath, strDestDbName);
                        // Cancel returns false, telling the caller the database was not reset; OK
                        // resets it exactly as the automatic path does.
                        System.Windows.Forms.DialogResult reply = MessageBoxHelper.ShowWarning(null, strMessage, "", System.Windows.Forms.MessageBoxButtons.OKCancel);
                        if (reply == System.Windows.Forms.DialogResult.OK)
                            CommHelper.resetDataBaseFile(dbPath);
                        else
                        {
                            return false;
                        }
                    }
                }
                // Reached both when no reset was needed and after a reset.
                return true;
            }
            catch (IndexOutOfRangeException)
            {
                throw new ApplicationException("This database file is not a Code Auditor database.");
            }
        }

        /// <summary>
        /// compares the dbVersion with the software version, if the dbVersion is older than the app version, return false, otherwise return true
        /// </summary>
        /// <param name="dbVersion">the database version</param>
        /// <returns></returns>
        public bool IsDatabaseVersionOutdated(Version dbVersion)
        {
            // Only the running assembly's major and minor take part, while dbVersion keeps every
            // part it was given. The method returns false only when appVersion is strictly
            // greater; an equal or newer database returns true.
            Version appVersion = new Version(GetVersionString());
            if (appVersion > dbVersion)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ShowAbout
        /// </summary>
        public void About()
        {
            try
            {
                // The status is sampled before ShowAbout because registering from the about box
                // changes it on the same object, and that change is the cue to ask for a restart.
                RegistrationStatus oldStatus = Secure.RegistrationStatus;
                Secure.ShowAbout();
                if (oldStatus != Secure.RegistrationStatus)
                    MessageBoxHelper.ShowInformation(null, "Thank you for registering Code Auditor, please restart Code Auditor for the changes to take effect.");
            }
            catch
            {
                // Any failure in the registration dialog falls back to a plain message showing the
                // product description.
                MessageBoxHelper.ShowInformation(null, CodeAuditorApplication.ProductDescription);
            }
        }

        /// <summary>
        /// Read the installation path in RegistryKey
        /// </summary>
        /// <param name="KeyName">Name of the Key</param>
        /// <returns>Installation Path</returns>
        private string ReadRegistrationKey(string KeyName)
        {
            // OpenSubKey runs before the try, so only exceptions from GetValue reach the handlers
            // below.
            RegistryKey baseRegistryKey = this.baseRegistry;
            RegistryKey sk1 = baseRegistryKey.OpenSubKey(this.subKey);
            if (sk1 == null) return null;
            try
            {
                // The name is upper-cased first; registry value names are case-insensitive, so the
                // same value is found.
                return (string)sk1.GetValue(KeyName.ToUpper());
            }
            catch (System.Security.SecurityException ex)
            {
                // Each handled failure shows its message and falls through to the final return of
                // null.
                MessageBoxHelper.ShowError(null, ex.Message);
            }
            catch (ObjectDisposedException ex)
            {
                MessageBoxHelper.ShowError(null, ex.Message);
            }
            catch (IOException ex)
            {
                MessageBoxHelper.ShowError(null, ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBoxHelper.ShowError(null, ex.Message);
            }
            finally
            {
                sk1.Close();
            }
            return null;
        }
    
        /// <summary>
        /// Confirm with the user that she/he wants to close the app.
        /// </summary>
        /// <param name="e">Null or already instantiated CancelEventArgs</param>
        /// <returns>True or False - Whether they want to exit</returns>
        public bool ConfirmExit(System.ComponentModel.CancelEventArgs e)
        {
			// When the user answers No, the optional CancelEventArgs is marked cancelled, so a
			// FormClosing handler can pass its own args and stop the close. A null e just yields
			// false.
			if (this._ShouldConfirmExit)
			{
                System.Windows.Forms.DialogResult buttonClicked;
                String strExitQuestion = String.Format("Do you want to exit {0}?", CodeAuditorApplication.ProductName);
                buttonClicked = MessageBoxHelper.ShowQuestion(null, strExitQuestion, System.Windows.Forms.MessageBoxButtons.YesNo);

                if (buttonClicked == System.Windows.Forms.DialogResult.No)
                {
                    if (e != null)
                    {
                        e.Cancel = true;
                    }
                    return false;
                }
			}
            return true;
        }

        /// <summary>
        /// This method was created because if a user was the one closing the form with '(X)', you could distinguish
        /// between the application closing, and the user wanting to close from the UI. A CancelEventArgs was used
        /// and UI's typically would pass that along. Since the this method is called from the application closing with
        /// null events, the app would think it was ok. 
        /// 
        /// This code will let us 'fake' a closing event and confirm it personally with the user
        /// </summary>        
        public void ApplicationExitConfirm(System.ComponentModel.CancelEventArgs e)
        {
            // Application.Exit below raises closing events on open forms whose handlers may call
            // back in here; the flag stops that second pass.
            if (_exiting)
                return;

            if (!ConfirmExit(e))
                return;

            // Set only after the user confirms, so a declined prompt leaves later attempts free to
            // ask again.
            _exiting = true;

            // safely close the application
            try
            {
                // Only ApplicationException is caught. Any other save error propagates, and in
                // that case the settings are not stored and the application does not exit.
                TrySave();
            }
            catch (ApplicationException ex)
            {
                // display to the user the error.
                MessageBoxHelper.ShowError(null, ex.Message);
            }
            catch
            {
                _exiting = false;
                throw;
            }

            if (CodeAuditorConfiguration.CodeAuditorSettingDataSet != null)
            {
                // This XML is what the constructor reads back as LastSettings on the next start.
                CodeAuditorConfiguration.Instance["LastSettings"] = CodeAuditorConfiguration.CodeAuditorSettingDataSet.GetXml();
            }

            System.Windows.Forms.Application.Exit();
        }

        public void ApplicationExitConfirm()
        {
            // Passes null, so a No answer just returns without cancelling any event.
            ApplicationExitConfirm(null);
        }

        public void WriteConfig(string path)
        {
            // Writes the shared settings dataset, not the rule database, to the given path.
            ConfigurationHelper.WriteToFile(CodeAuditorConfiguration.CodeAuditorSettingDataSet, path);
        }
        #region Data Access
					
        public void TrySave()
        {
            // Returns quietly when no database is loaded, the loaded access is invalid, or the
            // dataset is missing. Otherwise the whole rule dataset, including rows added by
            // CreateNewRuleRow, goes to SaveDataSet.
            if (null == DataAccess)
                return;
            if (!DataAccess.IsValid)
                return;
            if (null == CodeAuditorDst)
                return;

            DataAccess.SaveDataSet(CodeAuditorDst);
        }
        #endregion
    }
}
