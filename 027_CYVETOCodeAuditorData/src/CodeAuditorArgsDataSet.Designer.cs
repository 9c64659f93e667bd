/*
 * The settings of one Code Auditor run, kept as DataSet XML in .TorteRia files and in the
 * LastSettings setting. Args holds the job and where it scans, reports and finds its database;
 * EmailDetails holds where the summary is mailed. String getters give "" for a missing value, so
 * a file written by an older version still loads.
 */
#pragma warning disable 1591

namespace CYVETO.CodeAuditor.Data {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlRootAttribute("CodeAuditorArgsDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class CodeAuditorArgsDataSet : global::System.Data.DataSet {
        
        private ArgsDataTable tableArgs;
        
        private EmailDetailsDataTable tableEmailDetails;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public CodeAuditorArgsDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ArgsDataTable Args {
            get {
                return this.tableArgs;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmailDetailsDataTable EmailDetails {
            get {
                return this.tableEmailDetails;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            CodeAuditorArgsDataSet cln = ((CodeAuditorArgsDataSet)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tableArgs = ((ArgsDataTable)(base.Tables["Args"]));
            if ((this.tableArgs != null)) {
                this.tableArgs.InitVars();
            }
            this.tableEmailDetails = ((EmailDetailsDataTable)(base.Tables["EmailDetails"]));
            if ((this.tableEmailDetails != null)) {
                this.tableEmailDetails.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "CodeAuditorArgsDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/CodeAuditorArgsDataSet.xsd";
            this.EnforceConstraints = true;
            this.tableArgs = new ArgsDataTable();
            base.Tables.Add(this.tableArgs);
            this.tableEmailDetails = new EmailDetailsDataTable();
            base.Tables.Add(this.tableEmailDetails);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class ArgsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnJob;
            
            private global::System.Data.DataColumn columnDirectoryToScan;
            
            private global::System.Data.DataColumn columnReportPath;
            
            private global::System.Data.DataColumn columnShouldSendEmail;
            
            private global::System.Data.DataColumn columnDbPath;
            
            private global::System.Data.DataColumn columnIsVSAddIn;
            
            private global::System.Data.DataColumn columnNote;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ArgsDataTable() {
                this.TableName = "Args";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn JobColumn {
                get {
                    return this.columnJob;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DirectoryToScanColumn {
                get {
                    return this.columnDirectoryToScan;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportPathColumn {
                get {
                    return this.columnReportPath;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ShouldSendEmailColumn {
                get {
                    return this.columnShouldSendEmail;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DbPathColumn {
                get {
                    return this.columnDbPath;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsVSAddInColumn {
                get {
                    return this.columnIsVSAddIn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NoteColumn {
                get {
                    return this.columnNote;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ArgsRow this[int index] {
                get {
                    return ((ArgsRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// The last two values are kept with the settings but read by nothing: the add-in
            /// passes true for IsVSAddIn, the application false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ArgsRow AddArgsRow(string Job, string DirectoryToScan, string ReportPath, bool ShouldSendEmail, string DbPath, bool IsVSAddIn, string Note) {
                ArgsRow rowArgsRow = ((ArgsRow)(this.NewRow()));
                rowArgsRow.ItemArray = new object[] {
                        Job,
                        DirectoryToScan,
                        ReportPath,
                        ShouldSendEmail,
                        DbPath,
                        IsVSAddIn,
                        Note};
                this.Rows.Add(rowArgsRow);
                return rowArgsRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ArgsDataTable cln = ((ArgsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ArgsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnJob = base.Columns["Job"];
                this.columnDirectoryToScan = base.Columns["DirectoryToScan"];
                this.columnReportPath = base.Columns["ReportPath"];
                this.columnShouldSendEmail = base.Columns["ShouldSendEmail"];
                this.columnDbPath = base.Columns["DbPath"];
                this.columnIsVSAddIn = base.Columns["IsVSAddIn"];
                this.columnNote = base.Columns["Note"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnJob = new global::System.Data.DataColumn("Job", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJob);
                this.columnDirectoryToScan = new global::System.Data.DataColumn("DirectoryToScan", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDirectoryToScan);
                this.columnReportPath = new global::System.Data.DataColumn("ReportPath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportPath);
                this.columnShouldSendEmail = new global::System.Data.DataColumn("ShouldSendEmail", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShouldSendEmail);
                this.columnDbPath = new global::System.Data.DataColumn("DbPath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDbPath);
                this.columnIsVSAddIn = new global::System.Data.DataColumn("IsVSAddIn", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsVSAddIn);
                this.columnNote = new global::System.Data.DataColumn("Note", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNote);
                this.columnShouldSendEmail.DefaultValue = ((bool)(false));
                this.columnIsVSAddIn.DefaultValue = ((bool)(false));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ArgsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ArgsRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class EmailDetailsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnToEmail;
            
            private global::System.Data.DataColumn columnCCEmail;
            
            private global::System.Data.DataColumn columnBccEmail;
            
            private global::System.Data.DataColumn columnSubject;
            
            private global::System.Data.DataColumn columnSMTP;
            
            private global::System.Data.DataColumn columnisAuthentication;
            
            private global::System.Data.DataColumn columnUserName;
            
            private global::System.Data.DataColumn columnPassword;
            
            private global::System.Data.DataColumn columnisDetailReport;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EmailDetailsDataTable() {
                this.TableName = "EmailDetails";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ToEmailColumn {
                get {
                    return this.columnToEmail;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CCEmailColumn {
                get {
                    return this.columnCCEmail;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BccEmailColumn {
                get {
                    return this.columnBccEmail;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SubjectColumn {
                get {
                    return this.columnSubject;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SMTPColumn {
                get {
                    return this.columnSMTP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn isAuthenticationColumn {
                get {
                    return this.columnisAuthentication;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UserNameColumn {
                get {
                    return this.columnUserName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PasswordColumn {
                get {
                    return this.columnPassword;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn isDetailReportColumn {
                get {
                    return this.columnisDetailReport;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EmailDetailsRow this[int index] {
                get {
                    return ((EmailDetailsRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EmailDetailsRow AddEmailDetailsRow(string ToEmail, string CCEmail, string BccEmail, string Subject, string SMTP, bool isAuthentication, string UserName, string Password, bool isDetailReport) {
                EmailDetailsRow rowEmailDetailsRow = ((EmailDetailsRow)(this.NewRow()));
                rowEmailDetailsRow.ItemArray = new object[] {
                        ToEmail,
                        CCEmail,
                        BccEmail,
                        Subject,
                        SMTP,
                        isAuthentication,
                        UserName,
                        Password,
                        isDetailReport};
                this.Rows.Add(rowEmailDetailsRow);
                return rowEmailDetailsRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                EmailDetailsDataTable cln = ((EmailDetailsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new EmailDetailsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnToEmail = base.Columns["ToEmail"];
                this.columnCCEmail = base.Columns["CCEmail"];
                this.columnBccEmail = base.Columns["BccEmail"];
                this.columnSubject = base.Columns["Subject"];
                this.columnSMTP = base.Columns["SMTP"];
                this.columnisAuthentication = base.Columns["isAuthentication"];
                this.columnUserName = base.Columns["UserName"];
                this.columnPassword = base.Columns["Password"];
                this.columnisDetailReport = base.Columns["isDetailReport"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnToEmail = new global::System.Data.DataColumn("ToEmail", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnToEmail);
                this.columnCCEmail = new global::System.Data.DataColumn("CCEmail", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCCEmail);
                this.columnBccEmail = new global::System.Data.DataColumn("BccEmail", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBccEmail);
                this.columnSubject = new global::System.Data.DataColumn("Subject", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSubject);
                this.columnSMTP = new global::System.Data.DataColumn("SMTP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSMTP);
                this.columnisAuthentication = new global::System.Data.DataColumn("isAuthentication", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisAuthentication);
                this.columnUserName = new global::System.Data.DataColumn("UserName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserName);
                this.columnPassword = new global::System.Data.DataColumn("Password", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPassword);
                this.columnisDetailReport = new global::System.Data.DataColumn("isDetailReport", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisDetailReport);
                this.columnisAuthentication.DefaultValue = ((bool)(false));
                this.columnisDetailReport.DefaultValue = ((bool)(false));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new EmailDetailsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(EmailDetailsRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ArgsRow : global::System.Data.DataRow {
            
            private ArgsDataTable tableArgs;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ArgsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableArgs = ((ArgsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Job {
                get {
                    return this.GetString(this.tableArgs.JobColumn);
                }
                set {
                    this[this.tableArgs.JobColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DirectoryToScan {
                get {
                    return this.GetString(this.tableArgs.DirectoryToScanColumn);
                }
                set {
                    this[this.tableArgs.DirectoryToScanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ReportPath {
                get {
                    return this.GetString(this.tableArgs.ReportPathColumn);
                }
                set {
                    this[this.tableArgs.ReportPathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShouldSendEmail {
                get {
                    try {
                        return ((bool)(this[this.tableArgs.ShouldSendEmailColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShouldSendEmail\' in table \'Args\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableArgs.ShouldSendEmailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DbPath {
                get {
                    return this.GetString(this.tableArgs.DbPathColumn);
                }
                set {
                    this[this.tableArgs.DbPathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private string GetString(global::System.Data.DataColumn column) {
                if (this.IsNull(column)) {
                    return string.Empty;
                }
                return ((string)(this[column]));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class EmailDetailsRow : global::System.Data.DataRow {
            
            private EmailDetailsDataTable tableEmailDetails;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EmailDetailsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEmailDetails = ((EmailDetailsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ToEmail {
                get {
                    return this.GetString(this.tableEmailDetails.ToEmailColumn);
                }
                set {
                    this[this.tableEmailDetails.ToEmailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CCEmail {
                get {
                    return this.GetString(this.tableEmailDetails.CCEmailColumn);
                }
                set {
                    this[this.tableEmailDetails.CCEmailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BccEmail {
                get {
                    return this.GetString(this.tableEmailDetails.BccEmailColumn);
                }
                set {
                    this[this.tableEmailDetails.BccEmailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Subject {
                get {
                    return this.GetString(this.tableEmailDetails.SubjectColumn);
                }
                set {
                    this[this.tableEmailDetails.SubjectColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SMTP {
                get {
                    return this.GetString(this.tableEmailDetails.SMTPColumn);
                }
                set {
                    this[this.tableEmailDetails.SMTPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isAuthentication {
                get {
                    try {
                        return ((bool)(this[this.tableEmailDetails.isAuthenticationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'isAuthentication\' in table \'EmailDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmailDetails.isAuthenticationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserName {
                get {
                    return this.GetString(this.tableEmailDetails.UserNameColumn);
                }
                set {
                    this[this.tableEmailDetails.UserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    return this.GetString(this.tableEmailDetails.PasswordColumn);
                }
                set {
                    this[this.tableEmailDetails.PasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isDetailReport {
                get {
                    try {
                        return ((bool)(this[this.tableEmailDetails.isDetailReportColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'isDetailReport\' in table \'EmailDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmailDetails.isDetailReportColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private string GetString(global::System.Data.DataColumn column) {
                if (this.IsNull(column)) {
                    return string.Empty;
                }
                return ((string)(this[column]));
            }
        }
    }
}

#pragma warning restore 1591
