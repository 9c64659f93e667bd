/*
 * The usage record handed to the usage logger: one TorteRia row per application start or finished
 * run, with who ran it, how, whether the copy was a trial, and the run's rule counts and time.
 */
#pragma warning disable 1591

namespace CYVETO.CodeAuditor.Data {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlRootAttribute("UsageDataset")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class UsageDataset : global::System.Data.DataSet {
        
        private TorteRiaDataTable tableTorteRia;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public UsageDataset() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TorteRiaDataTable TorteRia {
            get {
                return this.tableTorteRia;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            UsageDataset cln = ((UsageDataset)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tableTorteRia = ((TorteRiaDataTable)(base.Tables["TorteRia"]));
            if ((this.tableTorteRia != null)) {
                this.tableTorteRia.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "UsageDataset";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/UsageDataset.xsd";
            this.EnforceConstraints = true;
            this.tableTorteRia = new TorteRiaDataTable();
            base.Tables.Add(this.tableTorteRia);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class TorteRiaDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnUserName;
            
            private global::System.Data.DataColumn columnDateCreated;
            
            private global::System.Data.DataColumn columnRunType;
            
            private global::System.Data.DataColumn columnIsTrial;
            
            private global::System.Data.DataColumn columnRulesSucceed;
            
            private global::System.Data.DataColumn columnRulesFailed;
            
            private global::System.Data.DataColumn columnTimeTaken;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TorteRiaDataTable() {
                this.TableName = "TorteRia";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UserNameColumn {
                get {
                    return this.columnUserName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateCreatedColumn {
                get {
                    return this.columnDateCreated;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RunTypeColumn {
                get {
                    return this.columnRunType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsTrialColumn {
                get {
                    return this.columnIsTrial;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RulesSucceedColumn {
                get {
                    return this.columnRulesSucceed;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RulesFailedColumn {
                get {
                    return this.columnRulesFailed;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeTakenColumn {
                get {
                    return this.columnTimeTaken;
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
            public TorteRiaRow this[int index] {
                get {
                    return ((TorteRiaRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddTorteRiaRow(TorteRiaRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TorteRiaRow NewTorteRiaRow() {
                return ((TorteRiaRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TorteRiaDataTable cln = ((TorteRiaDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TorteRiaDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnUserName = base.Columns["UserName"];
                this.columnDateCreated = base.Columns["DateCreated"];
                this.columnRunType = base.Columns["RunType"];
                this.columnIsTrial = base.Columns["IsTrial"];
                this.columnRulesSucceed = base.Columns["RulesSucceed"];
                this.columnRulesFailed = base.Columns["RulesFailed"];
                this.columnTimeTaken = base.Columns["TimeTaken"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnUserName = new global::System.Data.DataColumn("UserName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserName);
                this.columnDateCreated = new global::System.Data.DataColumn("DateCreated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateCreated);
                this.columnRunType = new global::System.Data.DataColumn("RunType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunType);
                this.columnIsTrial = new global::System.Data.DataColumn("IsTrial", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsTrial);
                this.columnRulesSucceed = new global::System.Data.DataColumn("RulesSucceed", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRulesSucceed);
                this.columnRulesFailed = new global::System.Data.DataColumn("RulesFailed", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRulesFailed);
                this.columnTimeTaken = new global::System.Data.DataColumn("TimeTaken", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeTaken);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TorteRiaRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TorteRiaRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TorteRiaRow : global::System.Data.DataRow {
            
            private TorteRiaDataTable tableTorteRia;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TorteRiaRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTorteRia = ((TorteRiaDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserName {
                get {
                    if (this.IsNull(this.tableTorteRia.UserNameColumn)) {
                        return string.Empty;
                    }
                    return ((string)(this[this.tableTorteRia.UserNameColumn]));
                }
                set {
                    this[this.tableTorteRia.UserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableTorteRia.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'TorteRia\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTorteRia.DateCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RunType {
                get {
                    if (this.IsNull(this.tableTorteRia.RunTypeColumn)) {
                        return string.Empty;
                    }
                    return ((string)(this[this.tableTorteRia.RunTypeColumn]));
                }
                set {
                    this[this.tableTorteRia.RunTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTrial {
                get {
                    try {
                        return ((bool)(this[this.tableTorteRia.IsTrialColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsTrial\' in table \'TorteRia\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTorteRia.IsTrialColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RulesSucceed {
                get {
                    try {
                        return ((int)(this[this.tableTorteRia.RulesSucceedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RulesSucceed\' in table \'TorteRia\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTorteRia.RulesSucceedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RulesFailed {
                get {
                    try {
                        return ((int)(this[this.tableTorteRia.RulesFailedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RulesFailed\' in table \'TorteRia\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTorteRia.RulesFailedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime TimeTaken {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableTorteRia.TimeTakenColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeTaken\' in table \'TorteRia\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTorteRia.TimeTakenColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
