/*
 * Exposes application settings through one shared instance whose string indexer reads and writes
 * the configuration application block's Items collection. Most properties are thin typed views
 * over named keys. DbPath also moves the default database into the user's documents folder and
 * seeds it from the install folder, which it reads from the machine registry. Project-level
 * values, such as the e-mail flag and the custom database path, come instead from the static
 * CodeAuditorSettingDataSet. That dataset must be assigned and hold at least one Args row before
 * those properties are used.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using CYVETO.Framework.WindowsUI;
using Microsoft.ApplicationBlocks.ConfigurationManagement;
using Microsoft.Win32;
using System.Security.Principal;
using CYVETO.CodeAuditor.Data;

namespace CYVETO.CodeAuditor.Common
{
    public class CodeAuditorConfiguration
    {
        private bool m_isCustomDb = false;

        /// <summary>
        /// A plain flag with no logic of its own, backed by m_isCustomSettings, which is declared
        /// further down.
        /// </summary>
        public bool isCustomSettings
        {
            get { return m_isCustomSettings; }
            set { m_isCustomSettings = value; }
        }
        
        public string ComputerName
        {
            get { return this["ComputerName"].ToString(); }
            set { this["ComputerName"] = value; }
        }

        public string DbPath
        {
            get
            {
                    string DbPath = this["DbPath"].ToString();
                    string dbFileName = "TorteRia2000.mdb";

                    // Only the default relative value ".\TorteRia2000.mdb" is
                    // redirected, compared ignoring case; any other stored path is returned as is.
                    if (CaseInsensitiveComparer.Default.Compare(DbPath, @".\TorteRia2000.mdb") == 0)
                    {
                        // For the default value, the database lives in Documents\My Code Auditor
                        // Data, and that folder is created if needed.
                        string myDataFolder = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                        myDataFolder = Path.Combine(myDataFolder,"My Code Auditor Data");
                        if (!Directory.Exists(myDataFolder))
                        {
                            Directory.CreateDirectory(myDataFolder);
                        }

                        DbPath = Path.Combine(myDataFolder,dbFileName);
                        if (!File.Exists(DbPath))
                        {
                            // On first use, the file is seeded by copying the database from the
                            // install folder named in the registry, or from the application's
                            // folder where the registry has no such key. An existing file is never
                            // overwritten.
                            string installPath = ReadRegistrationKey("InstallationLocation") ?? BaseConfiguration.ApplicationPath;
                            installPath = Path.Combine(installPath,dbFileName);
                            if (File.Exists(installPath))
                            {
                                File.Copy(installPath, DbPath);
                            }
                        }

                    }

                    return DbPath;
            }
            set 
            {
                this["DbPath"] = value;
            }
        }

        public bool ShouldSendEmail
        {
            get
            {
                // Args[0] holds the project-wide options. An empty table means the loaded file is
                // not a valid project, so both the getter and the setter throw.
                if (CodeAuditorSettingDataSet.Args.Count <= 0)
                { throw new System.ApplicationException("Project File format is not correct, please reload CYVETO Code Auditor and save your file again."); }    
                
                return CodeAuditorSettingDataSet.Args[0].ShouldSendEmail;
            }
            set
            {
                if (CodeAuditorSettingDataSet.Args.Count <= 0)
                { throw new System.ApplicationException("Project File format is not correct, please reload CYVETO Code Auditor and save your file again."); }  
                
                CodeAuditorSettingDataSet.Args[0].ShouldSendEmail = value;
            }
        }

        public string GetDbConnectionString()
        {
            return GetDbConnectionString(DbPath);
        }

        public string GetDbConnectionString(string sDbPath)
        {
            // Builds an OLE DB connection string for the Jet 4.0 provider, which opens .mdb files.
            // The path is inserted as given, without quoting.
            return @"Provider=Microsoft.Jet.OLEDB.4.0; " + @"Data Source=" + sDbPath + @";";
        }

        public int LastJobId
        {
            get
            {
                string jobIdValue = this["LastJobId"].ToString();
                // An empty stored value means no job has run yet and gives 0. A non-numeric value
                // makes Convert.ToInt32 throw.
                if (jobIdValue.Length > 0)
                {
                    return Convert.ToInt32(jobIdValue);
                }
                else
                {
                    return 0;
                }
            }
            set { this["LastJobId"] = value.ToString(); }
        }

        public string LastReplaceMode
        {
            get { return this["LastReplaceMode"].ToString(); }
            set { this["LastReplaceMode"] = value; }
        }

        public string ValidatorExecutable
        {
            get { return this["ValidatorExecutable"].ToString(); }
            set { this["ValidatorExecutable"] = value; }
        }

        public string ValidatorArguments
        {
            get { return this["ValidatorArguments"].ToString(); }
            set { this["ValidatorArguments"] = value; }
        }

        public string ValidatorType
        {
            get { return this["ValidatorType"].ToString(); }
            set { this["ValidatorType"] = value; }
        }

        public bool IsLogUsage
        {
            get
            {
                object result = this["IsLogUsage"];
                // A missing or empty value defaults to true and is written back, so usage logging
                // stays on until it is turned off. The stored text is "True" or "False".
                if ( result == null || result.ToString() == string.Empty)
                {
                    this["IsLogUsage"] = true.ToString();
                    result = this["IsLogUsage"];
                }
                return Convert.ToBoolean(result.ToString()); 
            }
            set { this["IsLogUsage"] = value.ToString(); }
        }

        public string LastSettings
        {
            get { return this["LastSettings"].ToString(); }
            set { this["LastSettings"] = value; }
        }

        private string m_CustomDbPath = String.Empty;
        public string CustomDbPath
        {
            get 
            {
                if (CodeAuditorSettingDataSet.Args.Count <= 0)
                { throw new System.ApplicationException("Project File format is not correct, please reload CYVETO Code Auditor and save your file again."); }
                return CodeAuditorSettingDataSet.Args[0].DbPath; 
            }
            set 
            {
                // A non-null path is stored in the project row and marks the database as custom,
                // while null only clears that mark. In both cases the value also replaces the
                // shared DbPath item.
                if (value != null)
                {
                    if (CodeAuditorSettingDataSet.Args.Count <= 0)
                    { throw new System.ApplicationException("Project File format is not correct, please reload CYVETO Code Auditor and save your file again."); }  
                    
                    CodeAuditorSettingDataSet.Args[0].DbPath = value;
                    m_isCustomDb = true;
                }
                else
                {
                    m_isCustomDb = false;
                }
                this["DbPath"] = value;
            }
        }

        #region Instance and Constructors

        public object this[string key]
        {
            // Every typed property goes through this indexer, so all of them share the application
            // block's single Items collection.
            get { return ConfigurationManager.Items[key]; }
            set { ConfigurationManager.Items[key] = value; }
        }

        private static CodeAuditorConfiguration moInstance;
        private bool m_isCustomSettings = false;

        /// <summary>
        /// The single instance is created once, when the type is first used; the private
        /// constructor ignores its path argument.
        /// </summary>
        static CodeAuditorConfiguration()
        {
            moInstance = new CodeAuditorConfiguration("");
        }

        private CodeAuditorConfiguration(string sConfigPath)
        {
            
        }

        public static CodeAuditorConfiguration Instance
        {
            get { return moInstance; }
        }
        
        #endregion

        public static string DefaultOutputPath
        {
            get 
            {
                // This is the same folder as the database location above, but without a trailing
                // separator.
                return Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "My Code Auditor Data");
            }
        }

        /// <summary>
        /// Must be set to a loaded project dataset before the project-level properties above are
        /// read or written.
        /// </summary>
        public static CodeAuditorArgsDataSet CodeAuditorSettingDataSet;

        public static System.String ReadRegistrationKey(System.String KeyName)
        {
            RegistryKey RegKey = Registry.LocalMachine;

            System.String subKeyName;

            subKeyName = @"SOFTWARE\CYVETO\CYVETO Code Auditor\";

            RegistryKey oKey = RegKey;
            // Opens the key under HKEY_LOCAL_MACHINE as read-only.
            RegistryKey sysKey = oKey.OpenSubKey(subKeyName, false);

            // you will get null sysKey when you try to open non-existing registry entry from registry (without admin rights)
            if (sysKey == null)
            {
                MessageBoxHelper.ShowError(null, "Required Registry Key cannot be found. Please reinstall your application and try again.");
                return null;
            }

            try
            {
                // The value name is looked up in upper case, so "InstallationLocation" reads
                // INSTALLATIONLOCATION. Registry value names compare ignoring case.
                return ((System.String)(sysKey.GetValue(KeyName.ToUpper())));

            }
            catch (System.Security.SecurityException oSecurityException)
            {
                // Handle this exception here.
                MessageBoxHelper.ShowError(null, oSecurityException.Message);
                // Every failure path shows an error box and returns null, so callers receive null
                // instead of an exception.
                return null;
            }
            catch (ObjectDisposedException oObjectDisposedException)
            {
                // Handle this exception here
                MessageBoxHelper.ShowError(null, oObjectDisposedException.Message);
                return null;
            }
            catch (IOException oIOException)
            {
                // Handle this exception here.
                MessageBoxHelper.ShowError(null, oIOException.Message);
                return null;
            }
            catch (UnauthorizedAccessException oUnauthorizedAccessException)
            {
                // Handle this exception here.
                MessageBoxHelper.ShowError(null, oUnauthorizedAccessException.Message);
                return null;
            }
            finally
            {
                sysKey.Close();
            }
        }
    }
}
