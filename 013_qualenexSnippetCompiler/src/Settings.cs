/*
 * Exposes the snippet compiler's per-user preferences as typed properties over the base class's
 * User-scope store. Each read hands a fallback value to a typed getter, and each write goes
 * through SetValue. Nothing is cached in this class: every getter calls into the base class again.
 * A subset of the properties, mostly editor, tab and font options, compare the incoming value with
 * the current one and raise a matching event only after the new value is written, so listeners can
 * reapply the option. The remaining properties write without a check or notice, and one path is
 * kept only in memory.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using qualenex.Win32;

namespace qualenex.SnippetCompiler
{
    /// <summary>
    /// Keys are the plain property names under Scope.User, so renaming a key string leaves values
    /// already stored under the old name unread.
    /// </summary>
    public class Settings : RegistrySettingsBase
    {
        /// <summary>
        /// Shared instance that Upgrader reads. The constructor stays public, and events belong to
        /// an instance, so handlers attached here hear nothing from changes made through another
        /// Settings object.
        /// </summary>
        public static readonly Settings Instance = new Settings();

        /// <summary>
        /// Each event carries EventArgs.Empty, so a handler must read the property again to learn
        /// the new value. Each font event covers both its name and its size.
        /// </summary>
        public event EventHandler EditorFontChanged;
        public event EventHandler OutputFontChanged;
        public event EventHandler ErrorFontChanged;
        public event EventHandler ShowLineNumbersChanged;
        public event EventHandler EnableFoldingChanged;
        public event EventHandler ShowPathOnTabChanged;
        public event EventHandler EnableBraceMatchingChanged;
        public event EventHandler ShowWhiteSpaceChanged;
        public event EventHandler InsertSpacesForTabsChanged;
        public event EventHandler MultiRowTabsChanged;
        public event EventHandler AsteriskOnTabChanged;
        public event EventHandler EnableMethodSignatureChanged;
        public event EventHandler EnableMemberCompletionChanged;
        public event EventHandler ShowMethodInformationChanged;
        public event EventHandler MinimizeToTrayChanged;

        /// <summary>
        /// Held only in this field and never written to the store, so it starts empty for every new
        /// instance and is gone when the process ends.
        /// </summary>
        private string _syntaxHighlightingPath = "";

        public Settings()
            : base("qualenex", "SnippetCompiler")
        {
        }

        public string[] References
        {
            // A new default array is built on every read, so editing a returned default does not
            // affect later reads. The setter replaces the whole list, which is how Upgrader writes
            // back its resolved paths.
            get { return GetStringArray(Scope.User, "References", new string[] { "mscorlib.dll", "System.dll", "System.Drawing.dll" }); }
            set { SetValue(Scope.User, "References", value); }
        }

        public bool RedirectOutput
        {
            get { return GetBool(Scope.User, "RedirectOutput", false); }
            set { SetValue(Scope.User, "RedirectOutput", value); }
        }

        public CompilerType DefaultCompiler
        {
            // Whatever GetObject returns is turned into text and parsed back, which accepts either
            // a member name or a numeric string. Text matching no CompilerType member makes
            // Enum.Parse throw ArgumentException.
            get { return (CompilerType)Enum.Parse(typeof(CompilerType), GetObject(Scope.User, "DefaultCompiler", CompilerType.CSharp).ToString()); }
            set { SetValue(Scope.User, "DefaultCompiler", value); }
        }

        public bool MinimizeToTrayOnClose
        {
            get { return GetBool(Scope.User, "MinimizeToTrayOnClose", false); }
            set { SetValue(Scope.User, "MinimizeToTrayOnClose", value); }
        }

        public bool RunFromCommandPrompt
        {
            get { return GetBool(Scope.User, "RunFromCommandPrompt", false); }
            set { SetValue(Scope.User, "RunFromCommandPrompt", value); }
        }

        public bool GenerateDebugSymbols
        {
            get { return GetBool(Scope.User, "GenerateDebugSymbols", true); }
            set { SetValue(Scope.User, "GenerateDebugSymbols", value); }
        }

        public bool StartMinimized
        {
            get { return GetBool(Scope.User, "StartMinimized", false); }
            set { SetValue(Scope.User, "StartMinimized", value); }
        }

        public bool PromptToSaveOnClosedIfModified
        {
            get { return GetBool(Scope.User, "PromptToSaveOnClosedIfModified", true); }
            set { SetValue(Scope.User, "PromptToSaveOnClosedIfModified", value); }
        }

        public bool CreateXmlDocumentation
        {
            get { return GetBool(Scope.User, "CreateXmlDocumentation", false); }
            set { SetValue(Scope.User, "CreateXmlDocumentation", value); }
        }

        public bool OptionExplicit
        {
            get { return GetBool(Scope.User, "OptionExplicit", true); }
            set { SetValue(Scope.User, "OptionExplicit", value); }
        }

        public bool OptionCompareBinary
        {
            get { return GetBool(Scope.User, "OptionCompareBinary", true); }
            set { SetValue(Scope.User, "OptionCompareBinary", value); }
        }

        public bool OptionStrict
        {
            get { return GetBool(Scope.User, "OptionStrict", true); }
            set { SetValue(Scope.User, "OptionStrict", value); }
        }

        public bool CheckForNewVersion
        {
            get { return GetBool(Scope.User, "CheckForNewVersion", true); }
            set { SetValue(Scope.User, "CheckForNewVersion", value); }
        }

        public DateTime CheckForNewVersionLastCheck
        {
            get { return GetDateTime(Scope.User, "CheckForNewVersionLastCheck", new DateTime(2000, 1, 1)); }
            set { SetValue(Scope.User, "CheckForNewVersionLastCheck", value); }
        }

        public bool ShowErrorsOutput
        {
            get { return GetBool(Scope.User, "ShowErrorsOutput", true); }
            set { SetValue(Scope.User, "ShowErrorsOutput", value); }
        }

        public string WebRoot
        {
            get { return GetString(Scope.User, "WebRoot", ""); }
            set { SetValue(Scope.User, "WebRoot", value); }
        }

        public string WebUrl
        {
            get { return GetString(Scope.User, "WebUrl", "http://localhost/"); }
            set { SetValue(Scope.User, "WebUrl", value); }
        }

        public string TemplatesPath
        {
            // The default is recomputed from Application.StartupPath on every read and never
            // stored. Until a path is set, it follows the folder the executable runs from;
            // SavedSnippetsPath works the same way.
            get { return GetString(Scope.User, "TemplatesPath", Path.Combine(Application.StartupPath, "Templates")); }
            set { SetValue(Scope.User, "TemplatesPath", value); }
        }

        public string SavedSnippetsPath
        {
            get { return GetString(Scope.User, "SavedSnippetsPath", Path.Combine(Application.StartupPath, "SavedSnippets")); }
            set { SetValue(Scope.User, "SavedSnippetsPath", value); }
        }

        public Size FormSize
        {
            get { return GetSize(Scope.User, "FormSize", new Size(548, 501)); }
            set { SetValue(Scope.User, "FormSize", value); }
        }

        public int OutputPanelHeight
        {
            get { return GetInt32(Scope.User, "OutputPanelHeight", 172); }
            set { SetValue(Scope.User, "OutputPanelHeight", value); }
        }

        public Version MostRecentVersion
        {
            get { return new Version(GetString(Scope.User, "MostRecentVersion", "1.0.0.0")); }
            // value.ToString() means a null Version cannot be assigned: it throws
            // NullReferenceException before anything is written.
            set { SetValue(Scope.User, "MostRecentVersion", value.ToString()); }
        }

        /// <summary>
        /// Plain field access with no store call, so assigning here raises no event and is not seen
        /// by any other Settings instance.
        /// </summary>
        public string SyntaxHighlightingPath
        {
            get { return _syntaxHighlightingPath; }
            set { _syntaxHighlightingPath = value; }
        }

        public string ForcedRuntimeVersion
        {
            // The fallback is rebuilt from the running runtime's version on each read and leaves
            // out the revision; for example, Major 1, Minor 2, Build 3 gives v1.2.3.
            get { return GetString(Scope.User, "ForcedRuntimeVersion", string.Format("v{0}.{1}.{2}", Environment.Version.Major, Environment.Version.Minor, Environment.Version.Build)); }
            set { SetValue(Scope.User, "ForcedRuntimeVersion", value); }
        }

        public bool AllowUnsafeCodeBlocks
        {
            get { return GetBool(Scope.User, "AllowUnsafeCodeBlocks", false); }
            set { SetValue(Scope.User, "AllowUnsafeCodeBlocks", value); }
        }

        public bool ForceRuntime
        {
            get { return GetBool(Scope.User, "ForceRuntime", false); }
            set { SetValue(Scope.User, "ForceRuntime", value); }
        }

        /// <summary>
        /// The setters from here on follow one pattern. They read the current value through the
        /// getter, and only when it differs do they write it and then raise the event. So assigning
        /// the same value neither writes nor notifies, and a handler that reads the property sees
        /// the value just written.
        /// </summary>
        public bool ShowPathOnTab
        {
            get { return GetBool(Scope.User, "ShowPathOnTab", false); }
            set
            {
                if (value != ShowPathOnTab)
                {
                    SetValue(Scope.User, "ShowPathOnTab", value);
                    OnShowPathOnTabChanged();
                }
            }
        }

        /// <summary>
        /// This key is separate from MinimizeToTrayOnClose, which has no change event; only this
        /// one notifies listeners.
        /// </summary>
        public bool MinimizeToTray
        {
            get { return GetBool(Scope.User, "MinimizeToTray", true); }
            set
            {
                if (value != MinimizeToTray)
                {
                    SetValue(Scope.User, "MinimizeToTray", value);
                    OnMinimizeToTrayChanged();
                }
            }
        }

        public bool MultiRowTabs
        {
            get { return GetBool(Scope.User, "MultiRowTabs", false); }
            set
            {
                if (value != MultiRowTabs)
                {
                    SetValue(Scope.User, "MultiRowTabs", value);
                    OnMultiRowTabsChanged();
                }
            }
        }

        /// <summary>
        /// Unlike ShowPathOnTab, the length is written without a comparison or event, so
        /// ShowPathOnTabChanged listeners are not told when only the length changes.
        /// </summary>
        public int ShowPathOnTabLength
        {
            get { return GetInt32(Scope.User, "ShowPathOnTabLength", 50); }
            set { SetValue(Scope.User, "ShowPathOnTabLength", value); }
        }

        public bool ShowLineNumbers
        {
            get { return GetBool(Scope.User, "ShowLineNumbers", false); }
            set
            {
                if (value != ShowLineNumbers)
                {
                    SetValue(Scope.User, "ShowLineNumbers", value);
                    OnShowLineNumbersChanged();
                }
            }
        }

        public bool EnableFolding
        {
            get { return GetBool(Scope.User, "EnableFolding", true); }
            set
            {
                if (value != EnableFolding)
                {
                    SetValue(Scope.User, "EnableFolding", value);
                    OnEnableFoldingChanged();
                }
            }
        }

        public bool ShowWhiteSpace
        {
            get { return GetBool(Scope.User, "ShowWhiteSpace", false); }
            set
            {
                if (value != ShowWhiteSpace)
                {
                    SetValue(Scope.User, "ShowWhiteSpace", value);
                    OnShowWhiteSpaceChanged();
                }
            }
        }

        public bool InsertSpacesForTabs
        {
            get { return GetBool(Scope.User, "InsertSpacesForTabs", false); }
            set
            {
                if (value != InsertSpacesForTabs)
                {
                    SetValue(Scope.User, "InsertSpacesForTabs", value);
                    OnInsertSpacesForTabsChanged();
                }
            }
        }

        public bool EnableBraceMatching
        {
            get { return GetBool(Scope.User, "EnableBraceMatching", true); }
            set
            {
                if (value != EnableBraceMatching)
                {
                    SetValue(Scope.User, "EnableBraceMatching", value);
                    OnEnableBraceMatcingChanged();
                }
            }
        }

        /// <summary>
        /// Name and size both raise EditorFontChanged. Setting a new name and then a new size
        /// notifies twice, and the first handler call still sees the old size.
        /// </summary>
        public string EditorFontName
        {
            get { return GetString(Scope.User, "EditorFontName", "Courier New"); }
            set
            {
                if (value != EditorFontName)
                {
                    SetValue(Scope.User, "EditorFontName", value);
                    OnEditorFontChanged();
                }
            }
        }

        public float EditorFontSize
        {
            get { return GetSingle(Scope.User, "EditorFontSize", 10.0f); }
            set
            {
                // The comparison is an exact float equality. Only the size already read back skips
                // the write; any other value, however close, writes and notifies.
                if (value != EditorFontSize)
                {
                    SetValue(Scope.User, "EditorFontSize", value);
                    OnEditorFontChanged();
                }
            }
        }

        /// <summary>
        /// ErrorFontName and ErrorFontSize share ErrorFontChanged, the same way the editor and
        /// output font pairs share theirs.
        /// </summary>
        public string ErrorFontName
        {
            get { return GetString(Scope.User, "ErrorFontName", "Tahoma"); }
            set
            {
                if (value != ErrorFontName)
                {
                    SetValue(Scope.User, "ErrorFontName", value);
                    OnErrorFontChanged();
                }
            }
        }

        public float ErrorFontSize
        {
            get { return GetSingle(Scope.User, "ErrorFontSize", 8.0f); }
            set
            {
                if (value != ErrorFontSize)
                {
                    SetValue(Scope.User, "ErrorFontSize", value);
                    OnErrorFontChanged();
                }
            }
        }

        public string OutputFontName
        {
            get { return GetString(Scope.User, "OutputFontName", "Tahoma"); }
            set
            {
                if (value != OutputFontName)
                {
                    SetValue(Scope.User, "OutputFontName", value);
                    OnOutputFontChanged();
                }
            }
        }

        public float OutputFontSize
        {
            get { return GetSingle(Scope.User, "OutputFontSize", 8.0f); }
            set
            {
                if (value != OutputFontSize)
                {
                    SetValue(Scope.User, "OutputFontSize", value);
                    OnOutputFontChanged();
                }
            }
        }

        public bool AsteriskOnTab
        {
            get { return GetBool(Scope.User, "AsteriskOnTab", false); }
            set
            {
                if (value != AsteriskOnTab)
                {
                    SetValue(Scope.User, "AsteriskOnTab", value);
                    OnAsteriskOnTabChanged();
                }
            }
        }

        public bool EnableMethodSignature
        {
            get { return GetBool(Scope.User, "EnableMethodSignature", true); }
            set
            {
                if (value != EnableMethodSignature)
                {
                    SetValue(Scope.User, "EnableMethodSignature", value);
                    OnEnableMethodSignatureChanged();
                }
            }
        }

        public bool EnableMemberCompletion 
        {
            get { return GetBool(Scope.User, "EnableMemberCompletion", true); }
            set
            {
                if (value != EnableMemberCompletion)
                {
                    SetValue(Scope.User, "EnableMemberCompletion", value);
                    OnEnableMemberCompletionChanged();
                }
            }
        }

        public bool ShowMethodInformation
        {
            get { return GetBool(Scope.User, "ShowMethodInformation", false); }
            set
            {
                if (value != ShowMethodInformation)
                {
                    SetValue(Scope.User, "ShowMethodInformation", value);
                    OnShowMethodInformationChanged();
                }
            }
        }

        /// <summary>
        /// Each raiser checks for subscribers first, because invoking a null event delegate throws
        /// NullReferenceException. Every raiser passes this instance as the sender.
        /// </summary>
        private void OnEditorFontChanged()
        {
            if (EditorFontChanged != null) EditorFontChanged(this, EventArgs.Empty);
        }

        private void OnErrorFontChanged()
        {
            if (ErrorFontChanged != null) ErrorFontChanged(this, EventArgs.Empty);
        }

        private void OnOutputFontChanged()
        {
            if (OutputFontChanged != null) OutputFontChanged(this, EventArgs.Empty);
        }

        private void OnShowLineNumbersChanged()
        {
            if (ShowLineNumbersChanged != null) ShowLineNumbersChanged(this, EventArgs.Empty);
        }

        private void OnMinimizeToTrayChanged()
        {
            if (MinimizeToTrayChanged != null) MinimizeToTrayChanged(this, EventArgs.Empty);
        }

        private void OnEnableFoldingChanged()
        {
            if (EnableFoldingChanged != null) EnableFoldingChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises EnableBraceMatchingChanged; the EnableBraceMatching setter is its only caller.
        /// </summary>
        private void OnEnableBraceMatcingChanged()
        {
            if (EnableBraceMatchingChanged != null) EnableBraceMatchingChanged(this, EventArgs.Empty);
        }

        private void OnShowWhiteSpaceChanged()
        {
            if (ShowWhiteSpaceChanged != null) ShowWhiteSpaceChanged(this, EventArgs.Empty);
        }

        private void OnShowPathOnTabChanged()
        {
            if (ShowPathOnTabChanged != null) ShowPathOnTabChanged(this, EventArgs.Empty);
        }

        private void OnInsertSpacesForTabsChanged()
        {
            if (InsertSpacesForTabsChanged != null) InsertSpacesForTabsChanged(this, EventArgs.Empty);
        }

        private void OnMultiRowTabsChanged()
        {
            if (MultiRowTabsChanged != null) MultiRowTabsChanged(this, EventArgs.Empty);
        }

        private void OnAsteriskOnTabChanged()
        {
            if (AsteriskOnTabChanged != null) AsteriskOnTabChanged(this, EventArgs.Empty);
        }

        private void OnEnableMethodSignatureChanged()
        {
            if (EnableMethodSignatureChanged != null) EnableMethodSignatureChanged(this, EventArgs.Empty);
        }

        private void OnEnableMemberCompletionChanged()
        {
            if (EnableMemberCompletionChanged != null) EnableMemberCompletionChanged(this, EventArgs.Empty);
        }

        private void OnShowMethodInformationChanged()
        {
            if (ShowMethodInformationChanged != null) ShowMethodInformationChanged(this, EventArgs.Empty);
        }
    }
}
