namespace CYVETO.CodeAuditor.Common {
    using System.IO;
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool Upgraded {
            get {
                return ((bool)(this["Upgraded"]));
            }
            set {
                this["Upgraded"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string MaximumErrors {
            get {
                return ((string)(this["MaximumErrors"]));
            }
            set {
                this["MaximumErrors"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Relative")]
        public LocationType ReportPathType {
            get {
                return ((LocationType)(this["ReportPathType"]));
            }
            set {
                this["ReportPathType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportPath {
            get {
                return ((string)(this["ReportPath"]));
            }
            set {
                this["ReportPath"] = value;
            }
        }
        
        public string ResolvedReportPath {
            get {
                switch (ReportPathType)
                {
                    case LocationType.Fixed:
                        return Path.Combine(BaseConfiguration.ApplicationPath, "Reports");
                    case LocationType.Relative:
                        return ".";
                }
                return string.Empty;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShouldAutoOpenReport {
            get {
                return ((bool)(this["ShouldAutoOpenReport"]));
            }
            set {
                this["ShouldAutoOpenReport"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportOutputFolder {
            get {
                string result = (string)this["ReportPath"];
                if (string.IsNullOrEmpty(result))
                {
                    result = Path.Combine(BaseConfiguration.ApplicationOutputPath, "Reports");
                    this["ReportPath"] = result;
                }
                return result;
            }
            set {
                // make sure to pass relative path here
                this["ReportPath"] = value;
            }
        }
        
        protected override void OnPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e) {
            base.OnPropertyChanged(sender, e);
        }
        
        public override void Upgrade() {
            base.Upgrade();
            this.Upgraded = true;
        }
    }
}
