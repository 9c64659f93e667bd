#pragma warning disable 1591

namespace CYVETO.CodeAuditor.Business {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CodeAuditorDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RuleDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RuleRow this[int index] {
                get {
                    return ((RuleRow)(this.Rows[index]));
                }
            }
            
            public event RuleRowChangeEventHandler RuleRowChanging {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ruleRowChanging = ((RuleRowChangeEventHandler)(global::System.Delegate.Combine(this.ruleRowChanging, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ruleRowChanging = ((RuleRowChangeEventHandler)(global::System.Delegate.Remove(this.ruleRowChanging, value)));
                }
            }
            
            public event RuleRowChangeEventHandler RuleRowChanged {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ruleRowChanged = ((RuleRowChangeEventHandler)(global::System.Delegate.Combine(this.ruleRowChanged, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ruleRowChanged = ((RuleRowChangeEventHandler)(global::System.Delegate.Remove(this.ruleRowChanged, value)));
                }
            }
            
            public event RuleRowChangeEventHandler RuleRowDeleting {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ruleRowDeleting = ((RuleRowChangeEventHandler)(global::System.Delegate.Combine(this.ruleRowDeleting, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ruleRowDeleting = ((RuleRowChangeEventHandler)(global::System.Delegate.Remove(this.ruleRowDeleting, value)));
                }
            }
            
            public event RuleRowChangeEventHandler RuleRowDeleted {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ruleRowDeleted = ((RuleRowChangeEventHandler)(global::System.Delegate.Combine(this.ruleRowDeleted, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ruleRowDeleted = ((RuleRowChangeEventHandler)(global::System.Delegate.Remove(this.ruleRowDeleted, value)));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddRuleRow(RuleRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RuleRow AddRuleRow(int RuleID, string RuleName, short ProjectType, short ProjectLanguage, short ProjectVersion, string SearchString, int RuleType, string FileFilter, bool ShouldExist, short CheckWhat, string RuleNote, bool ShouldReplace, string ReplaceString, short ReplaceMode, int TotalFileScanned, int TotalTimeTaken, System.DateTime DateCreated, string EmpCreated, System.DateTime DateUpdated, string EmpUpdated, string RuleURL, string ErrorMessage) {
                RuleRow rowRuleRow = ((RuleRow)(this.NewRow()));
                rowRuleRow.ItemArray = new object[] {
                        RuleID,
                        RuleName,
                        ProjectType,
                        ProjectLanguage,
                        ProjectVersion,
                        SearchString,
                        RuleType,
                        FileFilter,
                        ShouldExist,
                        CheckWhat,
                        RuleNote,
                        ShouldReplace,
                        ReplaceString,
                        ReplaceMode,
                        TotalFileScanned,
                        TotalTimeTaken,
                        DateCreated,
                        EmpCreated,
                        DateUpdated,
                        EmpUpdated,
                        RuleURL,
                        ErrorMessage};
                this.Rows.Add(rowRuleRow);
                return rowRuleRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RuleRow FindByRuleID(int RuleID) {
                return ((RuleRow)(this.Rows.Find(new object[] {
                            RuleID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                RuleDataTable cln = ((RuleDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RuleDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnRuleID = base.Columns["RuleID"];
                this.columnRuleName = base.Columns["RuleName"];
                this.columnProjectType = base.Columns["ProjectType"];
                this.columnProjectLanguage = base.Columns["ProjectLanguage"];
                this.columnProjectVersion = base.Columns["ProjectVersion"];
                this.columnSearchString = base.Columns["SearchString"];
                this.columnRuleType = base.Columns["RuleType"];
                this.columnFileFilter = base.Columns["FileFilter"];
                this.columnShouldExist = base.Columns["ShouldExist"];
                this.columnCheckWhat = base.Columns["CheckWhat"];
                this.columnRuleNote = base.Columns["RuleNote"];
                this.columnShouldReplace = base.Columns["ShouldReplace"];
                this.columnReplaceString = base.Columns["ReplaceString"];
                this.columnReplaceMode = base.Columns["ReplaceMode"];
                this.columnTotalFileScanned = base.Columns["TotalFileScanned"];
                this.columnTotalTimeTaken = base.Columns["TotalTimeTaken"];
                this.columnDateCreated = base.Columns["DateCreated"];
                this.columnEmpCreated = base.Columns["EmpCreated"];
                this.columnDateUpdated = base.Columns["DateUpdated"];
                this.columnEmpUpdated = base.Columns["EmpUpdated"];
                this.columnRuleURL = base.Columns["RuleURL"];
                this.columnErrorMessage = base.Columns["ErrorMessage"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnRuleID = new global::System.Data.DataColumn("RuleID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRuleID);
                this.columnRuleName = new global::System.Data.DataColumn("RuleName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRuleName);
                this.columnProjectType = new global::System.Data.DataColumn("ProjectType", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectType);
                this.columnProjectLanguage = new global::System.Data.DataColumn("ProjectLanguage", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectLanguage);
                this.columnProjectVersion = new global::System.Data.DataColumn("ProjectVersion", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectVersion);
                this.columnSearchString = new global::System.Data.DataColumn("SearchString", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSearchString);
                this.columnRuleType = new global::System.Data.DataColumn("RuleType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRuleType);
                this.columnFileFilter = new global::System.Data.DataColumn("FileFilter", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFileFilter);
                this.columnShouldExist = new global::System.Data.DataColumn("ShouldExist", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShouldExist);
                this.columnCheckWhat = new global::System.Data.DataColumn("CheckWhat", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckWhat);
                this.columnRuleNote = new global::System.Data.DataColumn("RuleNote", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRuleNote);
                this.columnShouldReplace = new global::System.Data.DataColumn("ShouldReplace", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShouldReplace);
                this.columnReplaceString = new global::System.Data.DataColumn("ReplaceString", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReplaceString);
                this.columnReplaceMode = new global::System.Data.DataColumn("ReplaceMode", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReplaceMode);
                this.columnTotalFileScanned = new global::System.Data.DataColumn("TotalFileScanned", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalFileScanned);
                this.columnTotalTimeTaken = new global::System.Data.DataColumn("TotalTimeTaken", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalTimeTaken);
                this.columnDateCreated = new global::System.Data.DataColumn("DateCreated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateCreated);
                this.columnEmpCreated = new global::System.Data.DataColumn("EmpCreated", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmpCreated);
                this.columnDateUpdated = new global::System.Data.DataColumn("DateUpdated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateUpdated);
                this.columnEmpUpdated = new global::System.Data.DataColumn("EmpUpdated", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmpUpdated);
                this.columnRuleURL = new global::System.Data.DataColumn("RuleURL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRuleURL);
                this.columnErrorMessage = new global::System.Data.DataColumn("ErrorMessage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnErrorMessage);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("CodeAuditorDataSetKey3", new global::System.Data.DataColumn[] {
                                this.columnRuleID}, true));
                this.columnRuleID.AllowDBNull = false;
                this.columnRuleID.Unique = true;
                this.columnRuleType.DefaultValue = ((int)(0));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RuleRow NewRuleRow() {
                return ((RuleRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RuleRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(RuleRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ruleRowChanged != null)) {
                    this.ruleRowChanged(this, new RuleRowChangeEvent(((RuleRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ruleRowChanging != null)) {
                    this.ruleRowChanging(this, new RuleRowChangeEvent(((RuleRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ruleRowDeleted != null)) {
                    this.ruleRowDeleted(this, new RuleRowChangeEvent(((RuleRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ruleRowDeleting != null)) {
                    this.ruleRowDeleting(this, new RuleRowChangeEvent(((RuleRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveRuleRow(RuleRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                CodeAuditorDataSet ds = new CodeAuditorDataSet();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "RuleDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public class JobDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnJobID;
            
            private global::System.Data.DataColumn columnJobName;
            
            private global::System.Data.DataColumn columnJobNote;
            
            private global::System.Data.DataColumn columnProjectType;
            
            private global::System.Data.DataColumn columnProjectLanguage;
            
            private global::System.Data.DataColumn columnProjectVersion;

            private global::System.Data.DataColumn columnIsShowNote;
            
            private global::System.Data.DataColumn columnDateCreated;
            
            private global::System.Data.DataColumn columnEmpCreated;
            
            private global::System.Data.DataColumn columnDateUpdated;
            
            private global::System.Data.DataColumn columnEmpUpdated;
            
            private global::System.Data.DataColumn columnEmailXml;

            private global::System.Data.DataColumn columnMaximumErrors;

            private JobRowChangeEventHandler jobRowChangingHandler;
            
            private JobRowChangeEventHandler jobRowChangedHandler;
            
            private JobRowChangeEventHandler jobRowDeletingHandler;
            
            private JobRowChangeEventHandler jobRowDeletedHandler;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobDataTable() {
                this.TableName = "Job";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal JobDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected JobDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn JobIDColumn {
                get {
                    return this.columnJobID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn JobNameColumn {
                get {
                    return this.columnJobName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn JobNoteColumn {
                get {
                    return this.columnJobNote;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectTypeColumn {
                get {
                    return this.columnProjectType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectLanguageColumn {
                get {
                    return this.columnProjectLanguage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectVersionColumn {
                get {
                    return this.columnProjectVersion;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsShowNoteColumn {
                get {
                    return this.columnIsShowNote;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateCreatedColumn {
                get {
                    return this.columnDateCreated;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EmpCreatedColumn {
                get {
                    return this.columnEmpCreated;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateUpdatedColumn {
                get {
                    return this.columnDateUpdated;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EmpUpdatedColumn {
                get {
                    return this.columnEmpUpdated;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EmailXmlColumn {
                get {
                    return this.columnEmailXml;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumErrorsColumn {
                get {
                    return this.columnMaximumErrors;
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
            public JobRow this[int index] {
                get {
                    return ((JobRow)(this.Rows[index]));
                }
            }
            
            public event JobRowChangeEventHandler JobRowChanging {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.jobRowChangingHandler = ((JobRowChangeEventHandler)(global::System.Delegate.Combine(this.jobRowChangingHandler, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.jobRowChangingHandler = ((JobRowChangeEventHandler)(global::System.Delegate.Remove(this.jobRowChangingHandler, value)));
                }
            }
            
            public event JobRowChangeEventHandler JobRowChanged {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.jobRowChangedHandler = ((JobRowChangeEventHandler)(global::System.Delegate.Combine(this.jobRowChangedHandler, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.jobRowChangedHandler = ((JobRowChangeEventHandler)(global::System.Delegate.Remove(this.jobRowChangedHandler, value)));
                }
            }
            
            public event JobRowChangeEventHandler JobRowDeleting {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.jobRowDeletingHandler = ((JobRowChangeEventHandler)(global::System.Delegate.Combine(this.jobRowDeletingHandler, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.jobRowDeletingHandler = ((JobRowChangeEventHandler)(global::System.Delegate.Remove(this.jobRowDeletingHandler, value)));
                }
            }
            
            public event JobRowChangeEventHandler JobRowDeleted {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.jobRowDeletedHandler = ((JobRowChangeEventHandler)(global::System.Delegate.Combine(this.jobRowDeletedHandler, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.jobRowDeletedHandler = ((JobRowChangeEventHandler)(global::System.Delegate.Remove(this.jobRowDeletedHandler, value)));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddJobRow(JobRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobRow AddJobRow(int JobID, string JobName, string JobNote, short ProjectType, short ProjectLanguage, short ProjectVersion, bool IsShowNote, System.DateTime DateCreated, string EmpCreated, System.DateTime DateUpdated, string EmpUpdated, string EmailXml, int MaximumErrors) {
                JobRow rowJobRow = ((JobRow)(this.NewRow()));
                rowJobRow.ItemArray = new object[] {
                        JobID,
                        JobName,
                        JobNote,
                        ProjectType,
                        ProjectLanguage,
                        ProjectVersion,
                        IsShowNote,
                        DateCreated,
                        EmpCreated,
                        DateUpdated,
                        EmpUpdated,
                        EmailXml,
                        MaximumErrors};
                this.Rows.Add(rowJobRow);
                return rowJobRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobRow FindByJobID(int JobID) {
                return ((JobRow)(this.Rows.Find(new object[] {
                            JobID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                JobDataTable cln = ((JobDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new JobDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnJobID = base.Columns["JobID"];
                this.columnJobName = base.Columns["JobName"];
                this.columnJobNote = base.Columns["JobNote"];
                this.columnProjectType = base.Columns["ProjectType"];
                this.columnProjectLanguage = base.Columns["ProjectLanguage"];
                this.columnProjectVersion = base.Columns["ProjectVersion"];
                this.columnIsShowNote = base.Columns["IsShowNote"];
                this.columnDateCreated = base.Columns["DateCreated"];
                this.columnEmpCreated = base.Columns["EmpCreated"];
                this.columnDateUpdated = base.Columns["DateUpdated"];
                this.columnEmpUpdated = base.Columns["EmpUpdated"];
                this.columnEmailXml = base.Columns["EmailXml"];
                this.columnMaximumErrors = base.Columns["MaximumErrors"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnJobID = new global::System.Data.DataColumn("JobID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJobID);
                this.columnJobName = new global::System.Data.DataColumn("JobName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJobName);
                this.columnJobNote = new global::System.Data.DataColumn("JobNote", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJobNote);
                this.columnProjectType = new global::System.Data.DataColumn("ProjectType", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectType);
                this.columnProjectLanguage = new global::System.Data.DataColumn("ProjectLanguage", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectLanguage);
                this.columnProjectVersion = new global::System.Data.DataColumn("ProjectVersion", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectVersion);
                this.columnIsShowNote = new global::System.Data.DataColumn("IsShowNote", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsShowNote);
                this.columnDateCreated = new global::System.Data.DataColumn("DateCreated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateCreated);
                this.columnEmpCreated = new global::System.Data.DataColumn("EmpCreated", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmpCreated);
                this.columnDateUpdated = new global::System.Data.DataColumn("DateUpdated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateUpdated);
                this.columnEmpUpdated = new global::System.Data.DataColumn("EmpUpdated", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmpUpdated);
                this.columnEmailXml = new global::System.Data.DataColumn("EmailXml", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmailXml);
                this.columnMaximumErrors = new global::System.Data.DataColumn("MaximumErrors", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumErrors);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("CodeAuditorDataSetKey4", new global::System.Data.DataColumn[] {
                                this.columnJobID}, true));
                this.columnJobID.AllowDBNull = false;
                this.columnJobID.Unique = true;
                this.columnIsShowNote.AllowDBNull = false;
                this.columnIsShowNote.DefaultValue = ((bool)(false));
                this.columnMaximumErrors.DefaultValue = ((int)(200));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobRow NewJobRow() {
                return ((JobRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new JobRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(JobRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.jobRowChangedHandler != null)) {
                    this.jobRowChangedHandler(this, new JobRowChangeEvent(((JobRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.jobRowChangingHandler != null)) {
                    this.jobRowChangingHandler(this, new JobRowChangeEvent(((JobRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.jobRowDeletedHandler != null)) {
                    this.jobRowDeletedHandler(this, new JobRowChangeEvent(((JobRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.jobRowDeletingHandler != null)) {
                    this.jobRowDeletingHandler(this, new JobRowChangeEvent(((JobRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveJobRow(JobRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                CodeAuditorDataSet ds = new CodeAuditorDataSet();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "JobDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
    }
}

#pragma warning restore 1591
