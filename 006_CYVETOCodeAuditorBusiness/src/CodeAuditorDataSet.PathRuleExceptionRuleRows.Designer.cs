#pragma warning disable 1591

namespace CYVETO.CodeAuditor.Business {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CodeAuditorDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RuleTestDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CodeAuditorDataSet.RuleTestDataTable cln = ((CodeAuditorDataSet.RuleTestDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RuleTestDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnRuleTestID = base.Columns["RuleTestID"];
                this.columnRuleID = base.Columns["RuleID"];
                this.columnEnabled = base.Columns["Enabled"];
                this.columnTestCaseName = base.Columns["TestCaseName"];
                this.columnTestCase = base.Columns["TestCase"];
                this.columnShouldPass = base.Columns["ShouldPass"];
                this.columnDateCreated = base.Columns["DateCreated"];
                this.columnEmpCreated = base.Columns["EmpCreated"];
                this.columnDateUpdated = base.Columns["DateUpdated"];
                this.columnEmpUpdated = base.Columns["EmpUpdated"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnRuleTestID = new global::System.Data.DataColumn("RuleTestID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRuleTestID);
                this.columnRuleID = new global::System.Data.DataColumn("RuleID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRuleID);
                this.columnEnabled = new global::System.Data.DataColumn("Enabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnabled);
                this.columnTestCaseName = new global::System.Data.DataColumn("TestCaseName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTestCaseName);
                this.columnTestCase = new global::System.Data.DataColumn("TestCase", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTestCase);
                this.columnShouldPass = new global::System.Data.DataColumn("ShouldPass", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShouldPass);
                this.columnDateCreated = new global::System.Data.DataColumn("DateCreated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateCreated);
                this.columnEmpCreated = new global::System.Data.DataColumn("EmpCreated", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmpCreated);
                this.columnDateUpdated = new global::System.Data.DataColumn("DateUpdated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateUpdated);
                this.columnEmpUpdated = new global::System.Data.DataColumn("EmpUpdated", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmpUpdated);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("CodeAuditorDataSetKey7", new global::System.Data.DataColumn[] {
                                this.columnRuleTestID}, true));
                this.columnRuleTestID.AllowDBNull = false;
                this.columnRuleTestID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RuleTestRow NewRuleTestRow() {
                return ((RuleTestRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RuleTestRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(RuleTestRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ruleTestRowChanged != null)) {
                    this.ruleTestRowChanged(this, new RuleTestRowChangeEvent(((RuleTestRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ruleTestRowChanging != null)) {
                    this.ruleTestRowChanging(this, new RuleTestRowChangeEvent(((RuleTestRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ruleTestRowDeleted != null)) {
                    this.ruleTestRowDeleted(this, new RuleTestRowChangeEvent(((RuleTestRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ruleTestRowDeleting != null)) {
                    this.ruleTestRowDeleting(this, new RuleTestRowChangeEvent(((RuleTestRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveRuleTestRow(RuleTestRow row) {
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
                attribute2.FixedValue = "RuleTestDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PathRow : global::System.Data.DataRow {
            
            private PathDataTable tablePath;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PathRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePath = ((PathDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PathID {
                get {
                    return ((int)(this[this.tablePath.PathIDColumn]));
                }
                set {
                    this[this.tablePath.PathIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PathLoc {
                get {
                    if ((this.IsPathLocNull() == true)) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tablePath.PathLocColumn]));
                    }
                }
                set {
                    this[this.tablePath.PathLocColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PathType {
                get {
                    try {
                        return ((short)(this[this.tablePath.PathTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PathType\' in table \'Path\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePath.PathTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShouldSearchSubfolders {
                get {
                    try {
                        return ((bool)(this[this.tablePath.ShouldSearchSubfoldersColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShouldSearchSubfolders\' in table \'Path\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePath.ShouldSearchSubfoldersColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool PathEnabled {
                get {
                    try {
                        return ((bool)(this[this.tablePath.PathEnabledColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PathEnabled\' in table \'Path\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePath.PathEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RootUrl {
                get {
                    if ((this.IsRootUrlNull() == true)) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tablePath.RootUrlColumn]));
                    }
                }
                set {
                    this[this.tablePath.RootUrlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PathException {
                get {
                    if ((this.IsPathExceptionNull() == true)) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tablePath.PathExceptionColumn]));
                    }
                }
                set {
                    this[this.tablePath.PathExceptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int JobID {
                get {
                    try {
                        return ((int)(this[this.tablePath.JobIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'JobID\' in table \'Path\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePath.JobIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobRow JobRow {
                get {
                    return ((JobRow)(this.GetParentRow(this.Table.ParentRelations["JobPath"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["JobPath"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPathLocNull() {
                return this.IsNull(this.tablePath.PathLocColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPathLocNull() {
                this[this.tablePath.PathLocColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPathTypeNull() {
                return this.IsNull(this.tablePath.PathTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPathTypeNull() {
                this[this.tablePath.PathTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShouldSearchSubfoldersNull() {
                return this.IsNull(this.tablePath.ShouldSearchSubfoldersColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShouldSearchSubfoldersNull() {
                this[this.tablePath.ShouldSearchSubfoldersColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPathEnabledNull() {
                return this.IsNull(this.tablePath.PathEnabledColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPathEnabledNull() {
                this[this.tablePath.PathEnabledColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRootUrlNull() {
                return this.IsNull(this.tablePath.RootUrlColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRootUrlNull() {
                this[this.tablePath.RootUrlColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPathExceptionNull() {
                return this.IsNull(this.tablePath.PathExceptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPathExceptionNull() {
                this[this.tablePath.PathExceptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJobIDNull() {
                return this.IsNull(this.tablePath.JobIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJobIDNull() {
                this[this.tablePath.JobIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public VSProjectRow[] GetVSProjectRows() {
                return ((VSProjectRow[])(this.GetChildRows(this.Table.ChildRelations["PathVSProject"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RuleExceptionRow : global::System.Data.DataRow {
            
            private RuleExceptionDataTable tableRuleException;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RuleExceptionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRuleException = ((RuleExceptionDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RuleExceptionID {
                get {
                    return ((int)(this[this.tableRuleException.RuleExceptionIDColumn]));
                }
                set {
                    this[this.tableRuleException.RuleExceptionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RuleID {
                get {
                    try {
                        return ((int)(this[this.tableRuleException.RuleIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RuleID\' in table \'RuleException\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRuleException.RuleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExceptionName {
                get {
                    if ((this.IsExceptionNameNull() == true)) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableRuleException.ExceptionNameColumn]));
                    }
                }
                set {
                    this[this.tableRuleException.ExceptionNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SearchString {
                get {
                    if ((this.IsSearchStringNull() == true)) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableRuleException.SearchStringColumn]));
                    }
                }
                set {
                    this[this.tableRuleException.SearchStringColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SearchIn {
                get {
                    try {
                        return ((int)(this[this.tableRuleException.SearchInColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SearchIn\' in table \'RuleException\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRuleException.SearchInColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShouldExist {
                get {
                    try {
                        return ((bool)(this[this.tableRuleException.ShouldExistColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShouldExist\' in table \'RuleException\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRuleException.ShouldExistColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRuleException.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'RuleException\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRuleException.DateCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmpCreated {
                get {
                    if ((this.IsEmpCreatedNull() == true)) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableRuleException.EmpCreatedColumn]));
                    }
                }
                set {
                    this[this.tableRuleException.EmpCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateUpdated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRuleException.DateUpdatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateUpdated\' in table \'RuleException\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRuleException.DateUpdatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmpUpdated {
                get {
                    if ((this.IsEmpUpdatedNull() == true)) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableRuleException.EmpUpdatedColumn]));
                    }
                }
                set {
                    this[this.tableRuleException.EmpUpdatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RuleRow RuleRow {
                get {
                    return ((RuleRow)(this.GetParentRow(this.Table.ParentRelations["RuleRuleException"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["RuleRuleException"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRuleIDNull() {
                return this.IsNull(this.tableRuleException.RuleIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRuleIDNull() {
                this[this.tableRuleException.RuleIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExceptionNameNull() {
                return this.IsNull(this.tableRuleException.ExceptionNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExceptionNameNull() {
                this[this.tableRuleException.ExceptionNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSearchStringNull() {
                return this.IsNull(this.tableRuleException.SearchStringColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSearchStringNull() {
                this[this.tableRuleException.SearchStringColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSearchInNull() {
                return this.IsNull(this.tableRuleException.SearchInColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSearchInNull() {
                this[this.tableRuleException.SearchInColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShouldExistNull() {
                return this.IsNull(this.tableRuleException.ShouldExistColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShouldExistNull() {
                this[this.tableRuleException.ShouldExistColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateCreatedNull() {
                return this.IsNull(this.tableRuleException.DateCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateCreatedNull() {
                this[this.tableRuleException.DateCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmpCreatedNull() {
                return this.IsNull(this.tableRuleException.EmpCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmpCreatedNull() {
                this[this.tableRuleException.EmpCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateUpdatedNull() {
                return this.IsNull(this.tableRuleException.DateUpdatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateUpdatedNull() {
                this[this.tableRuleException.DateUpdatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmpUpdatedNull() {
                return this.IsNull(this.tableRuleException.EmpUpdatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmpUpdatedNull() {
                this[this.tableRuleException.EmpUpdatedColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class RuleRow : global::System.Data.DataRow {
            
            private RuleDataTable tableRule;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RuleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRule = ((RuleDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RuleID {
                get {
                    return ((int)(this[this.tableRule.RuleIDColumn]));
                }
                set {
                    this[this.tableRule.RuleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RuleName {
                get {
                    if ((this.IsRuleNameNull() == true)) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableRule.RuleNameColumn]));
                    }
                }
                set {
                    this[this.tableRule.RuleNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ProjectType {
                get {
                    try {
                        return ((short)(this[this.tableRule.ProjectTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectType\' in table \'Rule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRule.ProjectTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ProjectLanguage {
                get {
                    try {
                        return ((short)(this[this.tableRule.ProjectLanguageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectLanguage\' in table \'Rule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRule.ProjectLanguageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ProjectVersion {
                get {
                    try {
                        return ((short)(this[this.tableRule.ProjectVersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectVersion\' in table \'Rule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRule.ProjectVersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SearchString {
                get {
                    if ((this.IsSearchStringNull() == true)) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableRule.SearchStringColumn]));
                    }
                }
                set {
                    this[this.tableRule.SearchStringColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RuleType {
                get {
                    try {
                        return ((int)(this[this.tableRule.RuleTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RuleType\' in table \'Rule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRule.RuleTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FileFilter {
                get {
                    if ((this.IsFileFilterNull() == true)) {
                        return global::System.String.Empty;
                    }
                    else {
                        return ((string)(this[this.tableRule.FileFilterColumn]));
                    }
                }
                set {
                    this[this.tableRule.FileFilterColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShouldExist {
                get {
                    try {
                        return ((bool)(this[this.tableRule.ShouldExistColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShouldExist\' in table \'Rule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRule.ShouldExistColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CheckWhat {
                get {
                    try {
                        return ((short)(this[this.tableRule.CheckWhatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CheckWhat\' in table \'Rule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRule.CheckWhatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RuleNote {
                get {
                    if ((this.IsRuleNoteNull() == true)) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableRule.RuleNoteColumn]));
                    }
                }
                set {
                    this[this.tableRule.RuleNoteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShouldReplace {
                get {
                    try {
                        return ((bool)(this[this.tableRule.ShouldReplaceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShouldReplace\' in table \'Rule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRule.ShouldReplaceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ReplaceString {
                get {
                    if ((this.IsReplaceStringNull() == true)) {
                        return global::System.String.Empty;
                    }
                    else {
                        return ((string)(this[this.tableRule.ReplaceStringColumn]));
                    }
                }
                set {
                    this[this.tableRule.ReplaceStringColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ReplaceMode {
                get {
                    try {
                        return ((short)(this[this.tableRule.ReplaceModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReplaceMode\' in table \'Rule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRule.ReplaceModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalFileScanned {
                get {
                    try {
                        return ((int)(this[this.tableRule.TotalFileScannedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalFileScanned\' in table \'Rule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRule.TotalFileScannedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalTimeTaken {
                get {
                    try {
                        return ((int)(this[this.tableRule.TotalTimeTakenColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalTimeTaken\' in table \'Rule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRule.TotalTimeTakenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRule.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'Rule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRule.DateCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmpCreated {
                get {
                    if ((this.IsEmpCreatedNull() == true)) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableRule.EmpCreatedColumn]));
                    }
                }
                set {
                    this[this.tableRule.EmpCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateUpdated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRule.DateUpdatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateUpdated\' in table \'Rule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRule.DateUpdatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmpUpdated {
                get {
                    if ((this.IsEmpUpdatedNull() == true)) {
                        return "(Empty)";
                    }
                    else {
                        return ((string)(this[this.tableRule.EmpUpdatedColumn]));
                    }
                }
                set {
                    this[this.tableRule.EmpUpdatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RuleURL {
                get {
                    if ((this.IsRuleURLNull() == true)) {
                        return global::System.String.Empty;
                    }
                    else {
                        return ((string)(this[this.tableRule.RuleURLColumn]));
                    }
                }
                set {
                    this[this.tableRule.RuleURLColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
