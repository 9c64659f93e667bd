#pragma warning disable 1591

namespace CYVETO.CodeAuditor.Business {
    
    
    public partial class CodeAuditorDataSet : global::System.Data.DataSet {
        public partial class RuleRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ErrorMessage {
                get {
                    if (this.IsErrorMessageNull()) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableRule.ErrorMessageColumn]));
                    }
                }
                set {
                    this[this.tableRule.ErrorMessageColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRuleNameNull() {
                return this.IsNull(this.tableRule.RuleNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRuleNameNull() {
                this[this.tableRule.RuleNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectTypeNull() {
                return this.IsNull(this.tableRule.ProjectTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectTypeNull() {
                this[this.tableRule.ProjectTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectLanguageNull() {
                return this.IsNull(this.tableRule.ProjectLanguageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectLanguageNull() {
                this[this.tableRule.ProjectLanguageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectVersionNull() {
                return this.IsNull(this.tableRule.ProjectVersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectVersionNull() {
                this[this.tableRule.ProjectVersionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSearchStringNull() {
                return this.IsNull(this.tableRule.SearchStringColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSearchStringNull() {
                this[this.tableRule.SearchStringColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRuleTypeNull() {
                return this.IsNull(this.tableRule.RuleTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRuleTypeNull() {
                this[this.tableRule.RuleTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFileFilterNull() {
                return this.IsNull(this.tableRule.FileFilterColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFileFilterNull() {
                this[this.tableRule.FileFilterColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShouldExistNull() {
                return this.IsNull(this.tableRule.ShouldExistColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShouldExistNull() {
                this[this.tableRule.ShouldExistColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCheckWhatNull() {
                return this.IsNull(this.tableRule.CheckWhatColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCheckWhatNull() {
                this[this.tableRule.CheckWhatColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRuleNoteNull() {
                return this.IsNull(this.tableRule.RuleNoteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRuleNoteNull() {
                this[this.tableRule.RuleNoteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShouldReplaceNull() {
                return this.IsNull(this.tableRule.ShouldReplaceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShouldReplaceNull() {
                this[this.tableRule.ShouldReplaceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReplaceStringNull() {
                return this.IsNull(this.tableRule.ReplaceStringColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReplaceStringNull() {
                this[this.tableRule.ReplaceStringColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReplaceModeNull() {
                return this.IsNull(this.tableRule.ReplaceModeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReplaceModeNull() {
                this[this.tableRule.ReplaceModeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalFileScannedNull() {
                return this.IsNull(this.tableRule.TotalFileScannedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalFileScannedNull() {
                this[this.tableRule.TotalFileScannedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalTimeTakenNull() {
                return this.IsNull(this.tableRule.TotalTimeTakenColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalTimeTakenNull() {
                this[this.tableRule.TotalTimeTakenColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateCreatedNull() {
                return this.IsNull(this.tableRule.DateCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateCreatedNull() {
                this[this.tableRule.DateCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmpCreatedNull() {
                return this.IsNull(this.tableRule.EmpCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmpCreatedNull() {
                this[this.tableRule.EmpCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateUpdatedNull() {
                return this.IsNull(this.tableRule.DateUpdatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateUpdatedNull() {
                this[this.tableRule.DateUpdatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmpUpdatedNull() {
                return this.IsNull(this.tableRule.EmpUpdatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmpUpdatedNull() {
                this[this.tableRule.EmpUpdatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRuleURLNull() {
                return this.IsNull(this.tableRule.RuleURLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRuleURLNull() {
                this[this.tableRule.RuleURLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsErrorMessageNull() {
                return this.IsNull(this.tableRule.ErrorMessageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetErrorMessageNull() {
                this[this.tableRule.ErrorMessageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RuleTestRow[] GetRuleTestRows() {
                return ((RuleTestRow[])(this.GetChildRows(this.Table.ChildRelations["RuleRuleTest"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ReportRow[] GetReportRows() {
                return ((ReportRow[])(this.GetChildRows(this.Table.ChildRelations["RuleReport"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobRuleRow[] GetJobRuleRows() {
                return ((JobRuleRow[])(this.GetChildRows(this.Table.ChildRelations["RuleJobRule"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RuleExceptionRow[] GetRuleExceptionRows() {
                return ((RuleExceptionRow[])(this.GetChildRows(this.Table.ChildRelations["RuleRuleException"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class JobRow : global::System.Data.DataRow {
            
            private JobDataTable tableJob;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal JobRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableJob = ((JobDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int JobID {
                get {
                    return ((int)(this[this.tableJob.JobIDColumn]));
                }
                set {
                    this[this.tableJob.JobIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string JobName {
                get {
                    if (this.IsJobNameNull()) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableJob.JobNameColumn]));
                    }
                }
                set {
                    this[this.tableJob.JobNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string JobNote {
                get {
                    if (this.IsJobNoteNull()) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableJob.JobNoteColumn]));
                    }
                }
                set {
                    this[this.tableJob.JobNoteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ProjectType {
                get {
                    try {
                        return ((short)(this[this.tableJob.ProjectTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectType\' in table \'Job\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJob.ProjectTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ProjectLanguage {
                get {
                    try {
                        return ((short)(this[this.tableJob.ProjectLanguageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectLanguage\' in table \'Job\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJob.ProjectLanguageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ProjectVersion {
                get {
                    try {
                        return ((short)(this[this.tableJob.ProjectVersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectVersion\' in table \'Job\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJob.ProjectVersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowNote {
                get {
                    return ((bool)(this[this.tableJob.IsShowNoteColumn]));
                }
                set {
                    this[this.tableJob.IsShowNoteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableJob.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'Job\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJob.DateCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmpCreated {
                get {
                    if (this.IsEmpCreatedNull()) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableJob.EmpCreatedColumn]));
                    }
                }
                set {
                    this[this.tableJob.EmpCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateUpdated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableJob.DateUpdatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateUpdated\' in table \'Job\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJob.DateUpdatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmpUpdated {
                get {
                    if (this.IsEmpUpdatedNull()) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableJob.EmpUpdatedColumn]));
                    }
                }
                set {
                    this[this.tableJob.EmpUpdatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmailXml {
                get {
                    if (this.IsEmailXmlNull()) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableJob.EmailXmlColumn]));
                    }
                }
                set {
                    this[this.tableJob.EmailXmlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaximumErrors {
                get {
                    try {
                        return ((int)(this[this.tableJob.MaximumErrorsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumErrors\' in table \'Job\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJob.MaximumErrorsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJobNameNull() {
                return this.IsNull(this.tableJob.JobNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJobNameNull() {
                this[this.tableJob.JobNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJobNoteNull() {
                return this.IsNull(this.tableJob.JobNoteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJobNoteNull() {
                this[this.tableJob.JobNoteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectTypeNull() {
                return this.IsNull(this.tableJob.ProjectTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectTypeNull() {
                this[this.tableJob.ProjectTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectLanguageNull() {
                return this.IsNull(this.tableJob.ProjectLanguageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectLanguageNull() {
                this[this.tableJob.ProjectLanguageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectVersionNull() {
                return this.IsNull(this.tableJob.ProjectVersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectVersionNull() {
                this[this.tableJob.ProjectVersionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateCreatedNull() {
                return this.IsNull(this.tableJob.DateCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateCreatedNull() {
                this[this.tableJob.DateCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmpCreatedNull() {
                return this.IsNull(this.tableJob.EmpCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmpCreatedNull() {
                this[this.tableJob.EmpCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateUpdatedNull() {
                return this.IsNull(this.tableJob.DateUpdatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateUpdatedNull() {
                this[this.tableJob.DateUpdatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmpUpdatedNull() {
                return this.IsNull(this.tableJob.EmpUpdatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmpUpdatedNull() {
                this[this.tableJob.EmpUpdatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmailXmlNull() {
                return this.IsNull(this.tableJob.EmailXmlColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmailXmlNull() {
                this[this.tableJob.EmailXmlColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumErrorsNull() {
                return this.IsNull(this.tableJob.MaximumErrorsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumErrorsNull() {
                this[this.tableJob.MaximumErrorsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ReportRow[] GetReportRows() {
                return ((ReportRow[])(this.GetChildRows(this.Table.ChildRelations["JobReport"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobRuleRow[] GetJobRuleRows() {
                return ((JobRuleRow[])(this.GetChildRows(this.Table.ChildRelations["JobJobRule"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PathRow[] GetPathRows() {
                return ((PathRow[])(this.GetChildRows(this.Table.ChildRelations["JobPath"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class JobRuleRow : global::System.Data.DataRow {
            
            private JobRuleDataTable tableJobRule;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal JobRuleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableJobRule = ((JobRuleDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int JobRuleID {
                get {
                    try {
                        return ((int)(this[this.tableJobRule.JobRuleIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'JobRuleID\' in table \'JobRule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobRule.JobRuleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RuleID {
                get {
                    try {
                        return ((int)(this[this.tableJobRule.RuleIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RuleID\' in table \'JobRule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobRule.RuleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int JobID {
                get {
                    try {
                        return ((int)(this[this.tableJobRule.JobIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'JobID\' in table \'JobRule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobRule.JobIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabled {
                get {
                    try {
                        return ((bool)(this[this.tableJobRule.IsEnabledColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsEnabled\' in table \'JobRule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobRule.IsEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string JobRuleNote {
                get {
                    if (this.IsJobRuleNoteNull()) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableJobRule.JobRuleNoteColumn]));
                    }
                }
                set {
                    this[this.tableJobRule.JobRuleNoteColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableJobRule.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'JobRule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobRule.DateCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmpCreated {
                get {
                    if (this.IsEmpCreatedNull()) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableJobRule.EmpCreatedColumn]));
                    }
                }
                set {
                    this[this.tableJobRule.EmpCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateUpdated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableJobRule.DateUpdatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateUpdated\' in table \'JobRule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobRule.DateUpdatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmpUpdated {
                get {
                    if (this.IsEmpUpdatedNull()) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableJobRule.EmpUpdatedColumn]));
                    }
                }
                set {
                    this[this.tableJobRule.EmpUpdatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobRow JobRow {
                get {
                    return ((JobRow)(this.GetParentRow(this.Table.ParentRelations["JobJobRule"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["JobJobRule"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RuleRow RuleRow {
                get {
                    return ((RuleRow)(this.GetParentRow(this.Table.ParentRelations["RuleJobRule"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["RuleJobRule"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJobRuleIDNull() {
                return this.IsNull(this.tableJobRule.JobRuleIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJobRuleIDNull() {
                this[this.tableJobRule.JobRuleIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRuleIDNull() {
                return this.IsNull(this.tableJobRule.RuleIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRuleIDNull() {
                this[this.tableJobRule.RuleIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJobIDNull() {
                return this.IsNull(this.tableJobRule.JobIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJobIDNull() {
                this[this.tableJobRule.JobIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsEnabledNull() {
                return this.IsNull(this.tableJobRule.IsEnabledColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsEnabledNull() {
                this[this.tableJobRule.IsEnabledColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJobRuleNoteNull() {
                return this.IsNull(this.tableJobRule.JobRuleNoteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJobRuleNoteNull() {
                this[this.tableJobRule.JobRuleNoteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateCreatedNull() {
                return this.IsNull(this.tableJobRule.DateCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateCreatedNull() {
                this[this.tableJobRule.DateCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmpCreatedNull() {
                return this.IsNull(this.tableJobRule.EmpCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmpCreatedNull() {
                this[this.tableJobRule.EmpCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateUpdatedNull() {
                return this.IsNull(this.tableJobRule.DateUpdatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateUpdatedNull() {
                this[this.tableJobRule.DateUpdatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmpUpdatedNull() {
                return this.IsNull(this.tableJobRule.EmpUpdatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmpUpdatedNull() {
                this[this.tableJobRule.EmpUpdatedColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ReportRow : global::System.Data.DataRow {
            
            private ReportDataTable tableReport;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ReportRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableReport = ((ReportDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ReportID {
                get {
                    return ((int)(this[this.tableReport.ReportIDColumn]));
                }
                set {
                    this[this.tableReport.ReportIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int JobID {
                get {
                    return ((int)(this[this.tableReport.JobIDColumn]));
                }
                set {
                    this[this.tableReport.JobIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PathID {
                get {
                    try {
                        return ((int)(this[this.tableReport.PathIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PathID\' in table \'Report\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReport.PathIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FileName {
                get {
                    if (this.IsFileNameNull()) {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableReport.FileNameColumn]));
                    }
                }
                set {
                    this[this.tableReport.FileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LineNumber {
                get {
                    if (this.IsLineNumberNull()) {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableReport.LineNumberColumn]));
                    }
                }
                set {
                    this[this.tableReport.LineNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ReplacedLines {
                get {
                    if (this.IsReplacedLinesNull()) {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableReport.ReplacedLinesColumn]));
                    }
                }
                set {
                    this[this.tableReport.ReplacedLinesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RuleID {
                get {
                    try {
                        return ((int)(this[this.tableReport.RuleIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RuleID\' in table \'Report\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReport.RuleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIgnored {
                get {
                    try {
                        return ((bool)(this[this.tableReport.IsIgnoredColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsIgnored\' in table \'Report\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReport.IsIgnoredColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Notes {
                get {
                    if (this.IsNotesNull()) {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableReport.NotesColumn]));
                    }
                }
                set {
                    this[this.tableReport.NotesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableReport.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'Report\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReport.DateCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmpCreated {
                get {
                    if (this.IsEmpCreatedNull()) {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableReport.EmpCreatedColumn]));
                    }
                }
                set {
                    this[this.tableReport.EmpCreatedColumn] = value;
                }
            }

        }
    }
}

#pragma warning restore 1591
