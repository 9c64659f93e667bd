/*
 * The body of the typed dataset whose pieces are in CodeAuditorDataSet*.Designer.cs: the dataset
 * with its nine tables and the relations between them, the tables that no piece holds, and the
 * column fields, constructors and members that the Rule and RuleTest pieces call. It mirrors the
 * rule database table for table; Data loads and saves it.
 */
#pragma warning disable 1591

namespace CYVETO.CodeAuditor.Business {
    
    
    public partial class CodeAuditorDataSet : global::System.Data.DataSet {

        /// <summary>
        /// Each table field caches the typed table stored under the same name in Tables, so the
        /// accessors below skip a name lookup on every call. InitClass fills the fields when a new
        /// dataset is built. InitVars refills them after deserialization, cloning or a table
        /// removal. A field is null whenever Tables holds no table of that name, for example when a
        /// deserialized schema left the table out.
        /// </summary>
        private PathDataTable tablePath;

        /// <summary>
        /// Child side of the RuleRuleException relation. Calling GetChildRows("RuleRuleException")
        /// on a Rule row returns the rows here whose RuleID equals that rule's RuleID.
        /// </summary>
        private RuleExceptionDataTable tableRuleException;

        /// <summary>
        /// Parent of four relations built in InitClass: RuleRuleException, RuleRuleTest, RuleReport
        /// and RuleJobRule. All four match on this table's RuleID column, so changing a rule's
        /// RuleID leaves its child rows pointing at the old value; no constraint cascades the
        /// change.
        /// </summary>
        private RuleDataTable tableRule;

        /// <summary>
        /// Parent of three relations on JobID: JobPath, JobReport and JobJobRule. A Job row's
        /// paths, report rows and job-rule links are all reached through it.
        /// </summary>
        private JobDataTable tableJob;

        /// <summary>
        /// Child of both Rule and Job. Through RuleJobRule and JobJobRule, each row links one job
        /// to one rule by their IDs.
        /// </summary>
        private JobRuleDataTable tableJobRule;

        /// <summary>
        /// Child of Rule through RuleReport and of Job through JobReport. Its PathID column takes
        /// part in no relation, so report rows cannot be reached from a Path row by relation.
        /// </summary>
        private ReportDataTable tableReport;

        /// <summary>
        /// Holds the _zsVersion table. It takes part in no relation, and its InitClass adds no key
        /// or constraint.
        /// </summary>
        private _zsVersionDataTable table_zsVersion;

        /// <summary>
        /// Child of Path through PathVSProject, matched on PathID.
        /// </summary>
        private VSProjectDataTable tableVSProject;

        /// <summary>
        /// Child of Rule through RuleRuleTest, matched on RuleID.
        /// </summary>
        private RuleTestDataTable tableRuleTest;

        /// <summary>
        /// Builds the full schema for an empty dataset. InitClass adds the nine tables in a fixed
        /// order and then the eight relations, inside BeginInit and EndInit so the schema is
        /// finished as one step. SchemaChanged is subscribed only after InitClass, so adding the
        /// nine tables calls no handler.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public CodeAuditorDataSet() {
            this.BeginInit();
            this.InitClass();
            // One handler instance serves both the table and the relation collections. It rebinds
            // the cached fields whenever either collection loses an entry.
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }

        /// <summary>
        /// Deserialization constructor. Passing false to the base constructor stops the base from
        /// building a schema itself, so this constructor decides how to rebuild one from the
        /// serialized data. There are two paths. A binary payload already carries tables and rows.
        /// An XML payload carries a schema string, plus rows that GetSerializationData reads
        /// afterwards.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected CodeAuditorDataSet(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            // In the binary form, the base has already restored the tables through their own
            // serialization constructors, and each of those calls its own InitVars. Passing false
            // therefore binds only the nine table fields and skips the column rebinding. The early
            // return skips the schema and row reading further down.
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            // The schema travels as a single XML schema string under the "XmlSchema" entry. Both
            // branches below read it, either into a scratch dataset or straight into this one.
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            // With IncludeSchema, the schema is first read into a plain DataSet. Each table it
            // names is then wrapped in the matching typed table class, so the tables in Tables
            // have the typed classes that InitVars casts to.
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                // Each typed table is created only if the schema contains a table of that name. A
                // table left out of the schema never enters Tables, and InitVars later leaves its
                // field null.
                if ((ds.Tables["Path"] != null)) {
                    // The internal table constructor copies only table-level settings such as
                    // name, case sensitivity, locale, namespace, prefix and capacity. The typed
                    // table starts with no columns; they arrive with the Merge call below.
                    base.Tables.Add(new PathDataTable(ds.Tables["Path"]));
                }
                if ((ds.Tables["RuleException"] != null)) {
                    base.Tables.Add(new RuleExceptionDataTable(ds.Tables["RuleException"]));
                }
                if ((ds.Tables["Rule"] != null)) {
                    base.Tables.Add(new RuleDataTable(ds.Tables["Rule"]));
                }
                if ((ds.Tables["Job"] != null)) {
                    base.Tables.Add(new JobDataTable(ds.Tables["Job"]));
                }
                if ((ds.Tables["JobRule"] != null)) {
                    base.Tables.Add(new JobRuleDataTable(ds.Tables["JobRule"]));
                }
                if ((ds.Tables["Report"] != null)) {
                    base.Tables.Add(new ReportDataTable(ds.Tables["Report"]));
                }
                if ((ds.Tables["_zsVersion"] != null)) {
                    base.Tables.Add(new _zsVersionDataTable(ds.Tables["_zsVersion"]));
                }
                if ((ds.Tables["VSProject"] != null)) {
                    base.Tables.Add(new VSProjectDataTable(ds.Tables["VSProject"]));
                }
                if ((ds.Tables["RuleTest"] != null)) {
                    base.Tables.Add(new RuleTestDataTable(ds.Tables["RuleTest"]));
                }
                // The dataset-level settings are copied before Merge. That way the merged tables
                // and constraints are checked under the same case sensitivity, locale and
                // EnforceConstraints value the serialized dataset had.
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                // The scratch dataset holds schema but no rows. Merging it with
                // MissingSchemaAction.Add therefore moves only its columns, keys and relations
                // into the typed tables added above. The false argument means the merge does not
                // preserve changes.
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                // Runs only after Merge, because the columns that InitVars looks up by name exist
                // only once the merge has added them.
                this.InitVars();
            }
            else {
                // Without an included schema, the schema string is read straight into this
                // dataset.
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
            }
            // Reads the serialized rows into the tables that now exist. It must come after the
            // schema steps, because the rows have to fit columns that are already in place.
            this.GetSerializationData(info, context);
            // The handler is attached last so that building the tables and relations above calls
            // no rebinding.
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }

        /// <summary>
        /// Returns the cached field rather than looking the table up in Tables. It reflects the
        /// most recent InitClass or InitVars. Browsable(false) hides the table from property grids.
        /// DesignerSerializationVisibility.Content makes the designer serialize the table's
        /// contents instead of the reference.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PathDataTable Path {
            get {
                return this.tablePath;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RuleExceptionDataTable RuleException {
            get {
                return this.tableRuleException;
            }
        }

        /// <summary>
        /// The typed accessors for Rule and the other tables follow the same pattern as Path. Each
        /// returns null when InitVars found no table of that name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RuleDataTable Rule {
            get {
                return this.tableRule;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public JobDataTable Job {
            get {
                return this.tableJob;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public JobRuleDataTable JobRule {
            get {
                return this.tableJobRule;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ReportDataTable Report {
            get {
                return this.tableReport;
            }
        }

        /// <summary>
        /// The accessor keeps the table's leading underscore, so table name, field and property all
        /// read "_zsVersion".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public _zsVersionDataTable _zsVersion {
            get {
                return this.table_zsVersion;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public VSProjectDataTable VSProject {
            get {
                return this.tableVSProject;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RuleTestDataTable RuleTest {
            get {
                return this.tableRuleTest;
            }
        }

        /// <summary>
        /// base.Clone copies the schema into a new CodeAuditorDataSet without any rows. InitVars
        /// then binds the copy's table and column fields to the copy's own tables. This way the
        /// typed accessors on the clone return the clone's tables.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            CodeAuditorDataSet cln = ((CodeAuditorDataSet)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// Produces the dataset's schema as an XmlSchema object. It does this by writing the schema
        /// as XML into a memory buffer and parsing that buffer back. GetTypedDataSetSchema uses the
        /// result to register the schema in a schema set.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            // Rewinds the stream after writing; otherwise the reader would start at the end of the
            // buffer and find no schema to read.
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }

        /// <summary>
        /// Rebinds every table field and, within each table, every column field. Callers use it
        /// after Clone, after the IncludeSchema merge, and on a table removal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }

        /// <summary>
        /// Looks up each of the nine tables by name and casts it to its typed class. A missing
        /// table gives null, and a later accessor call returns that null. A table of that name that
        /// is not the typed class makes the cast throw. When initTable is true, each table found
        /// also rebinds its column fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tablePath = ((PathDataTable)(base.Tables["Path"]));
            // The binary deserialization path passes false. There the tables have already rebound
            // their own columns in their serialization constructors.
            if ((initTable == true)) {
                if ((this.tablePath != null)) {
                    this.tablePath.InitVars();
                }
            }
            this.tableRuleException = ((RuleExceptionDataTable)(base.Tables["RuleException"]));
            if ((initTable == true)) {
                if ((this.tableRuleException != null)) {
                    this.tableRuleException.InitVars();
                }
            }
            this.tableRule = ((RuleDataTable)(base.Tables["Rule"]));
            if ((initTable == true)) {
                if ((this.tableRule != null)) {
                    this.tableRule.InitVars();
                }
            }
            this.tableJob = ((JobDataTable)(base.Tables["Job"]));
            if ((initTable == true)) {
                if ((this.tableJob != null)) {
                    this.tableJob.InitVars();
                }
            }
            this.tableJobRule = ((JobRuleDataTable)(base.Tables["JobRule"]));
            if ((initTable == true)) {
                if ((this.tableJobRule != null)) {
                    this.tableJobRule.InitVars();
                }
            }
            this.tableReport = ((ReportDataTable)(base.Tables["Report"]));
            if ((initTable == true)) {
                if ((this.tableReport != null)) {
                    this.tableReport.InitVars();
                }
            }
            this.table_zsVersion = ((_zsVersionDataTable)(base.Tables["_zsVersion"]));
            if ((initTable == true)) {
                if ((this.table_zsVersion != null)) {
                    this.table_zsVersion.InitVars();
                }
            }
            this.tableVSProject = ((VSProjectDataTable)(base.Tables["VSProject"]));
            if ((initTable == true)) {
                if ((this.tableVSProject != null)) {
                    this.tableVSProject.InitVars();
                }
            }
            this.tableRuleTest = ((RuleTestDataTable)(base.Tables["RuleTest"]));
            if ((initTable == true)) {
                if ((this.tableRuleTest != null)) {
                    this.tableRuleTest.InitVars();
                }
            }
        }

        /// <summary>
        /// Defines the schema in code. It first sets the dataset name, namespace and constraint
        /// enforcement, then adds the nine tables in the order they appear in Tables and in written
        /// XML. The relations come last, because each one needs the column objects of two tables
        /// that must already exist.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            // The dataset name and namespace are written into the XML form and the schema, and
            // GetTypedDataSetSchema uses the namespace to decide whether its schema is already
            // registered.
            this.DataSetName = "CodeAuditorDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/CodeAuditorDataSet.xsd";
            // With enforcement on, the unique key on each table's ID column is checked whenever a
            // row is added or changed.
            this.EnforceConstraints = true;
            // Each table is created and then added straight away. The table's own constructor has
            // already built its columns, so the relation code below can read the column
            // properties.
            this.tablePath = new PathDataTable();
            base.Tables.Add(this.tablePath);
            this.tableRuleException = new RuleExceptionDataTable();
            base.Tables.Add(this.tableRuleException);
            this.tableRule = new RuleDataTable();
            base.Tables.Add(this.tableRule);
            this.tableJob = new JobDataTable();
            base.Tables.Add(this.tableJob);
            this.tableJobRule = new JobRuleDataTable();
            base.Tables.Add(this.tableJobRule);
            this.tableReport = new ReportDataTable();
            base.Tables.Add(this.tableReport);
            this.table_zsVersion = new _zsVersionDataTable();
            base.Tables.Add(this.table_zsVersion);
            this.tableVSProject = new VSProjectDataTable();
            base.Tables.Add(this.tableVSProject);
            this.tableRuleTest = new RuleTestDataTable();
            base.Tables.Add(this.tableRuleTest);
            // The relations carry no constraints: rows are loaded table by table, and the report
            // holds results of rules and paths that are not in the dataset.
            this.Relations.Add(new global::System.Data.DataRelation("JobPath", new global::System.Data.DataColumn[] {
                            this.tableJob.JobIDColumn}, new global::System.Data.DataColumn[] {
                            this.tablePath.JobIDColumn}, false));
            // Links each Path row to the VSProject rows with the same PathID. For example,
            // GetChildRows("PathVSProject") on a path with PathID 4 returns every project row
            // whose PathID is 4, and no others.
            this.Relations.Add(new global::System.Data.DataRelation("PathVSProject", new global::System.Data.DataColumn[] {
                            this.tablePath.PathIDColumn}, new global::System.Data.DataColumn[] {
                            this.tableVSProject.PathIDColumn}, false));
            // These relations, and the three that follow, all hang from Rule's RuleID column.
            // Because none of them creates constraints, a child row may carry a RuleID that
            // matches no Rule row. Calling GetParentRow on such a row returns null instead of
            // raising an error.
            this.Relations.Add(new global::System.Data.DataRelation("RuleRuleException", new global::System.Data.DataColumn[] {
                            this.tableRule.RuleIDColumn}, new global::System.Data.DataColumn[] {
                            this.tableRuleException.RuleIDColumn}, false));
            this.Relations.Add(new global::System.Data.DataRelation("RuleRuleTest", new global::System.Data.DataColumn[] {
                            this.tableRule.RuleIDColumn}, new global::System.Data.DataColumn[] {
                            this.tableRuleTest.RuleIDColumn}, false));
            // Report rows keyed by RuleID to their rule. Deleting a Rule row does not remove the
            // rule's report rows, since this relation adds no cascade constraint.
            this.Relations.Add(new global::System.Data.DataRelation("RuleReport", new global::System.Data.DataColumn[] {
                            this.tableRule.RuleIDColumn}, new global::System.Data.DataColumn[] {
                            this.tableReport.RuleIDColumn}, false));
            this.Relations.Add(new global::System.Data.DataRelation("RuleJobRule", new global::System.Data.DataColumn[] {
                            this.tableRule.RuleIDColumn}, new global::System.Data.DataColumn[] {
                            this.tableJobRule.RuleIDColumn}, false));
            // Report rows keyed by JobID to their job. Report's JobID column is non-null, so every
            // report row has a value here even when no Job row matches it.
            this.Relations.Add(new global::System.Data.DataRelation("JobReport", new global::System.Data.DataColumn[] {
                            this.tableJob.JobIDColumn}, new global::System.Data.DataColumn[] {
                            this.tableReport.JobIDColumn}, false));
            // Job-rule link rows keyed by JobID to their job. Together with RuleJobRule, this lets
            // code walk from a job to its rules through JobRule.
            this.Relations.Add(new global::System.Data.DataRelation("JobJobRule", new global::System.Data.DataColumn[] {
                            this.tableJob.JobIDColumn}, new global::System.Data.DataColumn[] {
                            this.tableJobRule.JobIDColumn}, false));
        }

        /// <summary>
        /// Called when the Tables or Relations collection changes. It acts only on removals: when a
        /// table is removed, InitVars sets that table's field to null so the accessor stops
        /// returning the detached table. Additions leave the cached fields untouched.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            // Only removals matter here. Removing a table would otherwise leave its cached field
            // pointing at a table no longer in the dataset.
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }

        /// <summary>
        /// Static schema hook for XML serialization. It returns a complex type whose only particle
        /// is a sequence holding one wildcard element limited to the dataset's namespace. It also
        /// registers the dataset's full schema in the given set. Each call builds a throwaway
        /// dataset just to read its namespace and schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            CodeAuditorDataSet ds = new CodeAuditorDataSet();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            // The wildcard admits any element from the dataset's namespace. The real shape of
            // those elements comes from the schema added to the set below.
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            // Adds the schema only if no schema for the same target namespace is already in the
            // set. Calling the method twice with one set therefore registers the schema once.
            if ((xs.Contains(dsSchema.TargetNamespace) == false)) {
                xs.Add(dsSchema);
            }
            return type;
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class PathDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Column fields are cached references into Columns. InitClass sets them when the
            /// columns are created, and InitVars sets them after deserialization or cloning. The
            /// column properties below return these fields directly.
            /// </summary>
            private global::System.Data.DataColumn columnPathID;

            private global::System.Data.DataColumn columnPathLoc;

            private global::System.Data.DataColumn columnPathType;

            private global::System.Data.DataColumn columnShouldSearchSubfolders;

            private global::System.Data.DataColumn columnPathEnabled;

            private global::System.Data.DataColumn columnRootUrl;

            private global::System.Data.DataColumn columnPathException;

            /// <summary>
            /// Child column of the JobPath relation. It has no default value, so a new path row
            /// holds DBNull here until a job is set.
            /// </summary>
            private global::System.Data.DataColumn columnJobID;

            /// <summary>
            /// The name is set before InitClass so the columns are created inside a table already
            /// named "Path", the name the dataset and its relations use to find it. BeginInit and
            /// EndInit bracket the column and key setup.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PathDataTable() {
                this.TableName = "Path";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Used only while rebuilding a dataset from an included schema. It copies the scratch
            /// table's settings but creates no columns; Merge adds those afterwards. The source
            /// table must belong to a dataset, since its settings are compared with that dataset's.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PathDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // Case sensitivity, locale and namespace are copied only when they differ from the
                // dataset's. Equal values stay unset, so the table keeps following the dataset it
                // is added to.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their string form, so two culture objects with the same
                // name count as equal and nothing is copied.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied every time, whether or not they match the
                // dataset's.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            /// <summary>
            /// The base constructor restores the columns, constraints and rows from the serialized
            /// data. InitVars then binds the column fields to those restored columns by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected PathDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PathIDColumn {
                get {
                    return this.columnPathID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PathLocColumn {
                get {
                    return this.columnPathLoc;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PathTypeColumn {
                get {
                    return this.columnPathType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ShouldSearchSubfoldersColumn {
                get {
                    return this.columnShouldSearchSubfolders;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PathEnabledColumn {
                get {
                    return this.columnPathEnabled;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RootUrlColumn {
                get {
                    return this.columnRootUrl;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PathExceptionColumn {
                get {
                    return this.columnPathException;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn JobIDColumn {
                get {
                    return this.columnJobID;
                }
            }

            /// <summary>
            /// Counts every row in the collection, including rows marked deleted that have not been
            /// accepted yet.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// Casts the row at a position in Rows to PathRow. An index outside zero to Count minus
            /// one makes the row collection throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PathRow this[int index] {
                get {
                    return ((PathRow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// The row should come from NewPathRow on this table. PathID has no auto-increment, so
            /// the caller must set it first: a null PathID breaks the non-null rule and a repeated
            /// one breaks the unique key, and either way the add fails.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPathRow(PathRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Enumerates the underlying DataRow objects. Each item can be cast to PathRow because
            /// NewRowFromBuilder creates every row of this table as one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// base.Clone creates an empty table through CreateInstance and copies the schema into
            /// it without rows. InitVars then binds the copy's column fields, so the copy's column
            /// properties return the copy's own columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                PathDataTable cln = ((PathDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Clone and Copy call this to create their new table, so they return a PathDataTable
            /// rather than a plain DataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PathDataTable();
            }

            /// <summary>
            /// Binds each column field to the column of the same name. A name the table lacks
            /// leaves that field null; no error is raised here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPathID = base.Columns["PathID"];
                this.columnPathLoc = base.Columns["PathLoc"];
                this.columnPathType = base.Columns["PathType"];
                this.columnShouldSearchSubfolders = base.Columns["ShouldSearchSubfolders"];
                this.columnPathEnabled = base.Columns["PathEnabled"];
                this.columnRootUrl = base.Columns["RootUrl"];
                this.columnPathException = base.Columns["PathException"];
                this.columnJobID = base.Columns["JobID"];
            }

            /// <summary>
            /// Creates the eight columns in a fixed order, then makes PathID the primary key and
            /// sets the defaults. Column order fixes the order of the item array and of the columns
            /// in written XML.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // MappingType.Element writes each column as a child element of the row element in
                // XML output. The null expression makes every column a plain stored value.
                this.columnPathID = new global::System.Data.DataColumn("PathID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPathID);
                this.columnPathLoc = new global::System.Data.DataColumn("PathLoc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPathLoc);
                // PathType is a short, so any value assigned to the column is converted to a
                // 16-bit integer.
                this.columnPathType = new global::System.Data.DataColumn("PathType", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPathType);
                this.columnShouldSearchSubfolders = new global::System.Data.DataColumn("ShouldSearchSubfolders", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShouldSearchSubfolders);
                this.columnPathEnabled = new global::System.Data.DataColumn("PathEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPathEnabled);
                this.columnRootUrl = new global::System.Data.DataColumn("RootUrl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRootUrl);
                this.columnPathException = new global::System.Data.DataColumn("PathException", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPathException);
                this.columnJobID = new global::System.Data.DataColumn("JobID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJobID);
                // The true argument makes this unique constraint the table's primary key. That
                // lets Rows.Find look a path up by its PathID.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("CodeAuditorDataSetKey1", new global::System.Data.DataColumn[] {
                                this.columnPathID}, true));
                // PathID must be set and unique on every row before the row can be added.
                this.columnPathID.AllowDBNull = false;
                this.columnPathID.Unique = true;
                // A new path is a folder until its type is set.
                this.columnPathType.DefaultValue = ((short)(2));
                // Yes/No columns start as No, as the database stores them.
                this.columnShouldSearchSubfolders.DefaultValue = ((bool)(false));
                this.columnPathEnabled.DefaultValue = ((bool)(false));
            }

            /// <summary>
            /// Returns a detached row with defaults already filled in: PathType set, the two Yes/No
            /// columns false, and every other column DBNull. The row joins the table only when
            /// AddPathRow is called.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PathRow NewPathRow() {
                return ((PathRow)(this.NewRow()));
            }

            /// <summary>
            /// NewRow calls this, which is why rows made by NewRow, NewPathRow and row loading are
            /// all PathRow objects that the typed casts can accept.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PathRow(builder);
            }

            /// <summary>
            /// Tells the base table the row class, so arrays of rows it creates are typed PathRow
            /// arrays.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(PathRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class RuleExceptionDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Primary key column. InitClass makes it non-null and unique, and it has no
            /// auto-increment, so each new exception row needs an ID set before it is added.
            /// </summary>
            private global::System.Data.DataColumn columnRuleExceptionID;

            /// <summary>
            /// Child column of the RuleRuleException relation. No constraint checks it, so a value
            /// that matches no Rule row is accepted.
            /// </summary>
            private global::System.Data.DataColumn columnRuleID;

            private global::System.Data.DataColumn columnExceptionName;

            private global::System.Data.DataColumn columnSearchString;

            /// <summary>
            /// An int column. InitClass gives it no default value, so it stays DBNull until it is
            /// set.
            /// </summary>
            private global::System.Data.DataColumn columnSearchIn;

            /// <summary>
            /// A Yes/No column that starts as false, unlike the date and name columns, which start
            /// as DBNull.
            /// </summary>
            private global::System.Data.DataColumn columnShouldExist;

            /// <summary>
            /// The four audit columns, for created and updated date and employee, have no defaults.
            /// A new row holds DBNull in all four until the caller fills them.
            /// </summary>
            private global::System.Data.DataColumn columnDateCreated;

            private global::System.Data.DataColumn columnEmpCreated;

            private global::System.Data.DataColumn columnDateUpdated;

            private global::System.Data.DataColumn columnEmpUpdated;

            /// <summary>
            /// Builds the ten columns and the RuleExceptionID key while the table is named
            /// "RuleException", the name the relation and InitVars look up.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RuleExceptionDataTable() {
                this.TableName = "RuleException";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies only table-level settings from the scratch table, and copies case
            /// sensitivity, locale and namespace only when they differ from its dataset's. Columns
            /// arrive later through Merge.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RuleExceptionDataTable(global::System.Data.DataTable table) {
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

            /// <summary>
            /// Columns and rows come back through the base constructor. InitVars binds the ten
            /// column fields to them by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected RuleExceptionDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RuleExceptionIDColumn {
                get {
                    return this.columnRuleExceptionID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RuleIDColumn {
                get {
                    return this.columnRuleID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExceptionNameColumn {
                get {
                    return this.columnExceptionName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SearchStringColumn {
                get {
                    return this.columnSearchString;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SearchInColumn {
                get {
                    return this.columnSearchIn;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ShouldExistColumn {
                get {
                    return this.columnShouldExist;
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
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// Casts the row at a position to RuleExceptionRow. Positions run from zero to Count
            /// minus one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RuleExceptionRow this[int index] {
                get {
                    return ((RuleExceptionRow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// The add fails if RuleExceptionID is null or already used by another row, because
            /// InitClass makes that column the non-null primary key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddRuleExceptionRow(RuleExceptionRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// The clone has the schema and no rows. InitVars binds its column fields to its own
            /// columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                RuleExceptionDataTable cln = ((RuleExceptionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RuleExceptionDataTable();
            }

            /// <summary>
            /// Rebinds the ten column fields by name after cloning or deserialization. Any column
            /// the table lacks leaves its field null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnRuleExceptionID = base.Columns["RuleExceptionID"];
                this.columnRuleID = base.Columns["RuleID"];
                this.columnExceptionName = base.Columns["ExceptionName"];
                this.columnSearchString = base.Columns["SearchString"];
                this.columnSearchIn = base.Columns["SearchIn"];
                this.columnShouldExist = base.Columns["ShouldExist"];
                this.columnDateCreated = base.Columns["DateCreated"];
                this.columnEmpCreated = base.Columns["EmpCreated"];
                this.columnDateUpdated = base.Columns["DateUpdated"];
                this.columnEmpUpdated = base.Columns["EmpUpdated"];
            }

            /// <summary>
            /// Creates the ten columns in order, then adds the primary key on RuleExceptionID and
            /// the ShouldExist default.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnRuleExceptionID = new global::System.Data.DataColumn("RuleExceptionID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRuleExceptionID);
                this.columnRuleID = new global::System.Data.DataColumn("RuleID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRuleID);
                this.columnExceptionName = new global::System.Data.DataColumn("ExceptionName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExceptionName);
                this.columnSearchString = new global::System.Data.DataColumn("SearchString", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSearchString);
                // SearchIn is an int, while the rule-level SearchString beside it is a string.
                this.columnSearchIn = new global::System.Data.DataColumn("SearchIn", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSearchIn);
                this.columnShouldExist = new global::System.Data.DataColumn("ShouldExist", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShouldExist);
                this.columnDateCreated = new global::System.Data.DataColumn("DateCreated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateCreated);
                this.columnEmpCreated = new global::System.Data.DataColumn("EmpCreated", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmpCreated);
                this.columnDateUpdated = new global::System.Data.DataColumn("DateUpdated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateUpdated);
                this.columnEmpUpdated = new global::System.Data.DataColumn("EmpUpdated", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmpUpdated);
                // The key is named "CodeAuditorDataSetKey2" and is also the primary key, so
                // Rows.Find takes a RuleExceptionID.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("CodeAuditorDataSetKey2", new global::System.Data.DataColumn[] {
                                this.columnRuleExceptionID}, true));
                // Non-null and unique together mean every row must have a distinct RuleExceptionID
                // before it can be added.
                this.columnRuleExceptionID.AllowDBNull = false;
                this.columnRuleExceptionID.Unique = true;
                // Yes/No columns start as No, as the database stores them.
                this.columnShouldExist.DefaultValue = ((bool)(false));
            }

            /// <summary>
            /// The new row is detached, with ShouldExist false and every other column DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RuleExceptionRow NewRuleExceptionRow() {
                return ((RuleExceptionRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RuleExceptionRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(RuleExceptionRow);
            }
        }

        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class RuleDataTable {

            /// <summary>
            /// The RuleID column is the parent column of four relations. The RuleRuleException,
            /// RuleRuleTest, RuleReport and RuleJobRule relations each pick it up through
            /// RuleIDColumn when the dataset is built.
            /// </summary>
            private global::System.Data.DataColumn columnRuleID;

            private global::System.Data.DataColumn columnRuleName;

            private global::System.Data.DataColumn columnProjectType;

            private global::System.Data.DataColumn columnProjectLanguage;

            private global::System.Data.DataColumn columnProjectVersion;

            private global::System.Data.DataColumn columnSearchString;

            private global::System.Data.DataColumn columnRuleType;

            private global::System.Data.DataColumn columnFileFilter;

            private global::System.Data.DataColumn columnShouldExist;

            private global::System.Data.DataColumn columnCheckWhat;

            private global::System.Data.DataColumn columnRuleNote;

            private global::System.Data.DataColumn columnShouldReplace;

            private global::System.Data.DataColumn columnReplaceString;

            private global::System.Data.DataColumn columnReplaceMode;

            /// <summary>
            /// These two columns hold scan totals for the rule alongside its definition columns.
            /// </summary>
            private global::System.Data.DataColumn columnTotalFileScanned;

            private global::System.Data.DataColumn columnTotalTimeTaken;

            private global::System.Data.DataColumn columnDateCreated;

            private global::System.Data.DataColumn columnEmpCreated;

            private global::System.Data.DataColumn columnDateUpdated;

            private global::System.Data.DataColumn columnEmpUpdated;

            private global::System.Data.DataColumn columnRuleURL;

            private global::System.Data.DataColumn columnErrorMessage;

            /// <summary>
            /// Each handler field holds the delegates subscribed to one row event of this table:
            /// changing, changed, deleting or deleted. A field is null while no one is subscribed.
            /// </summary>
            private RuleRowChangeEventHandler ruleRowChanging;

            private RuleRowChangeEventHandler ruleRowChanged;

            private RuleRowChangeEventHandler ruleRowDeleting;

            private RuleRowChangeEventHandler ruleRowDeleted;

            /// <summary>
            /// The table is named "Rule" before InitClass so the dataset's relations and InitVars
            /// can find it by that name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RuleDataTable() {
                this.TableName = "Rule";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Used while rebuilding from an included schema. It copies table-level settings and
            /// creates no columns; Merge supplies the columns afterwards.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RuleDataTable(global::System.Data.DataTable table) {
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

            /// <summary>
            /// The base constructor restores the columns and rows; InitVars then binds the column
            /// fields by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected RuleDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            /// <summary>
            /// The dataset passes this column to all four relations in which Rule is the parent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RuleIDColumn {
                get {
                    return this.columnRuleID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RuleNameColumn {
                get {
                    return this.columnRuleName;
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
            public global::System.Data.DataColumn SearchStringColumn {
                get {
                    return this.columnSearchString;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RuleTypeColumn {
                get {
                    return this.columnRuleType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FileFilterColumn {
                get {
                    return this.columnFileFilter;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ShouldExistColumn {
                get {
                    return this.columnShouldExist;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CheckWhatColumn {
                get {
                    return this.columnCheckWhat;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RuleNoteColumn {
                get {
                    return this.columnRuleNote;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ShouldReplaceColumn {
                get {
                    return this.columnShouldReplace;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReplaceStringColumn {
                get {
                    return this.columnReplaceString;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReplaceModeColumn {
                get {
                    return this.columnReplaceMode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalFileScannedColumn {
                get {
                    return this.columnTotalFileScanned;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalTimeTakenColumn {
                get {
                    return this.columnTotalTimeTaken;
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
            public global::System.Data.DataColumn RuleURLColumn {
                get {
                    return this.columnRuleURL;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ErrorMessageColumn {
                get {
                    return this.columnErrorMessage;
                }
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class JobRuleDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// JobRuleID has no key, no uniqueness and no non-null rule, so duplicate or missing
            /// IDs are accepted. Rows.Find cannot be used on this table, since it has no primary
            /// key.
            /// </summary>
            private global::System.Data.DataColumn columnJobRuleID;

            private global::System.Data.DataColumn columnRuleID;

            private global::System.Data.DataColumn columnJobID;

            private global::System.Data.DataColumn columnIsEnabled;

            private global::System.Data.DataColumn columnJobRuleNote;

            private global::System.Data.DataColumn columnDateCreated;

            private global::System.Data.DataColumn columnEmpCreated;

            private global::System.Data.DataColumn columnDateUpdated;

            private global::System.Data.DataColumn columnEmpUpdated;

            /// <summary>
            /// Builds the nine columns and the IsEnabled default while the table is named
            /// "JobRule".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobRuleDataTable() {
                this.TableName = "JobRule";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal JobRuleDataTable(global::System.Data.DataTable table) {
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
            protected JobRuleDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn JobRuleIDColumn {
                get {
                    return this.columnJobRuleID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RuleIDColumn {
                get {
                    return this.columnRuleID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn JobIDColumn {
                get {
                    return this.columnJobID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsEnabledColumn {
                get {
                    return this.columnIsEnabled;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn JobRuleNoteColumn {
                get {
                    return this.columnJobRuleNote;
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

            /// <summary>
            /// Counts all rows in Rows, including deleted rows that have not yet been accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// Casts the row at a position to JobRuleRow. Positions run from zero to Count minus
            /// one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobRuleRow this[int index] {
                get {
                    return ((JobRuleRow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// No constraint applies here, so any row made by NewJobRuleRow can be added, even with
            /// a null or repeated JobRuleID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddJobRuleRow(JobRuleRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                JobRuleDataTable cln = ((JobRuleDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new JobRuleDataTable();
            }

            /// <summary>
            /// Rebinds the nine column fields by name after cloning or deserialization.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnJobRuleID = base.Columns["JobRuleID"];
                this.columnRuleID = base.Columns["RuleID"];
                this.columnJobID = base.Columns["JobID"];
                this.columnIsEnabled = base.Columns["IsEnabled"];
                this.columnJobRuleNote = base.Columns["JobRuleNote"];
                this.columnDateCreated = base.Columns["DateCreated"];
                this.columnEmpCreated = base.Columns["EmpCreated"];
                this.columnDateUpdated = base.Columns["DateUpdated"];
                this.columnEmpUpdated = base.Columns["EmpUpdated"];
            }

            /// <summary>
            /// Creates the nine columns in order. Unlike the other keyed tables, it adds no unique
            /// or primary key constraint.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnJobRuleID = new global::System.Data.DataColumn("JobRuleID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJobRuleID);
                this.columnRuleID = new global::System.Data.DataColumn("RuleID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRuleID);
                this.columnJobID = new global::System.Data.DataColumn("JobID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJobID);
                // IsEnabled is a Yes/No column, and its false default is set at the end of
                // InitClass.
                this.columnIsEnabled = new global::System.Data.DataColumn("IsEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsEnabled);
                this.columnJobRuleNote = new global::System.Data.DataColumn("JobRuleNote", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJobRuleNote);
                this.columnDateCreated = new global::System.Data.DataColumn("DateCreated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateCreated);
                this.columnEmpCreated = new global::System.Data.DataColumn("EmpCreated", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmpCreated);
                this.columnDateUpdated = new global::System.Data.DataColumn("DateUpdated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateUpdated);
                this.columnEmpUpdated = new global::System.Data.DataColumn("EmpUpdated", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmpUpdated);
                // Yes/No columns start as No, as the database stores them.
                this.columnIsEnabled.DefaultValue = ((bool)(false));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobRuleRow NewJobRuleRow() {
                return ((JobRuleRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new JobRuleRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(JobRuleRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class ReportDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Primary key column. New rows fill it automatically with negative numbers, as set at
            /// the end of InitClass.
            /// </summary>
            private global::System.Data.DataColumn columnReportID;

            /// <summary>
            /// Non-null and the child column of JobReport, so every report row must name a job
            /// before it can be added.
            /// </summary>
            private global::System.Data.DataColumn columnJobID;

            /// <summary>
            /// PathID is a plain int here. No relation links report rows to the Path table.
            /// </summary>
            private global::System.Data.DataColumn columnPathID;

            private global::System.Data.DataColumn columnFileName;

            /// <summary>
            /// LineNumber is stored as a string, so it can hold text that is not a single number.
            /// </summary>
            private global::System.Data.DataColumn columnLineNumber;

            /// <summary>
            /// A string column with no default value.
            /// </summary>
            private global::System.Data.DataColumn columnReplacedLines;

            private global::System.Data.DataColumn columnRuleID;

            private global::System.Data.DataColumn columnIsIgnored;

            private global::System.Data.DataColumn columnNotes;

            private global::System.Data.DataColumn columnDateCreated;

            private global::System.Data.DataColumn columnEmpCreated;

            private global::System.Data.DataColumn columnDateUpdated;

            private global::System.Data.DataColumn columnEmpUpdated;

            /// <summary>
            /// Builds the thirteen columns, the ReportID key and the auto-increment while the table
            /// is named "Report".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ReportDataTable() {
                this.TableName = "Report";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ReportDataTable(global::System.Data.DataTable table) {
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
            protected ReportDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportIDColumn {
                get {
                    return this.columnReportID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn JobIDColumn {
                get {
                    return this.columnJobID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PathIDColumn {
                get {
                    return this.columnPathID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FileNameColumn {
                get {
                    return this.columnFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LineNumberColumn {
                get {
                    return this.columnLineNumber;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReplacedLinesColumn {
                get {
                    return this.columnReplacedLines;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RuleIDColumn {
                get {
                    return this.columnRuleID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsIgnoredColumn {
                get {
                    return this.columnIsIgnored;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NotesColumn {
                get {
                    return this.columnNotes;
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
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// Casts the row at a position to ReportRow. Positions run from zero to Count minus
            /// one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ReportRow this[int index] {
                get {
                    return ((ReportRow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// ReportID fills itself, but JobID must be set first: a null JobID breaks its non-null
            /// rule and the add fails.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddReportRow(ReportRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ReportDataTable cln = ((ReportDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ReportDataTable();
            }

            /// <summary>
            /// Rebinds the thirteen column fields by name after cloning or deserialization.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnReportID = base.Columns["ReportID"];
                this.columnJobID = base.Columns["JobID"];
                this.columnPathID = base.Columns["PathID"];
                this.columnFileName = base.Columns["FileName"];
                this.columnLineNumber = base.Columns["LineNumber"];
                this.columnReplacedLines = base.Columns["ReplacedLines"];
                this.columnRuleID = base.Columns["RuleID"];
                this.columnIsIgnored = base.Columns["IsIgnored"];
                this.columnNotes = base.Columns["Notes"];
                this.columnDateCreated = base.Columns["DateCreated"];
                this.columnEmpCreated = base.Columns["EmpCreated"];
                this.columnDateUpdated = base.Columns["DateUpdated"];
                this.columnEmpUpdated = base.Columns["EmpUpdated"];
            }

            /// <summary>
            /// Creates the thirteen columns, makes ReportID the primary key, sets its negative
            /// numbering, makes JobID required and sets the IsIgnored default.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnReportID = new global::System.Data.DataColumn("ReportID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReportID);
                this.columnJobID = new global::System.Data.DataColumn("JobID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJobID);
                this.columnPathID = new global::System.Data.DataColumn("PathID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPathID);
                this.columnFileName = new global::System.Data.DataColumn("FileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFileName);
                // Column type string rather than int.
                this.columnLineNumber = new global::System.Data.DataColumn("LineNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLineNumber);
                this.columnReplacedLines = new global::System.Data.DataColumn("ReplacedLines", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReplacedLines);
                this.columnRuleID = new global::System.Data.DataColumn("RuleID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRuleID);
                this.columnIsIgnored = new global::System.Data.DataColumn("IsIgnored", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsIgnored);
                this.columnNotes = new global::System.Data.DataColumn("Notes", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNotes);
                this.columnDateCreated = new global::System.Data.DataColumn("DateCreated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateCreated);
                this.columnEmpCreated = new global::System.Data.DataColumn("EmpCreated", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmpCreated);
                this.columnDateUpdated = new global::System.Data.DataColumn("DateUpdated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateUpdated);
                this.columnEmpUpdated = new global::System.Data.DataColumn("EmpUpdated", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmpUpdated);
                // The true argument makes ReportID the primary key, so Rows.Find takes a ReportID.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("CodeAuditorDataSetKey5", new global::System.Data.DataColumn[] {
                                this.columnReportID}, true));
                this.columnReportID.AllowDBNull = false;
                this.columnReportID.Unique = true;
                // The database numbers the report rows; new rows count down from -1 until they are saved.
                this.columnReportID.AutoIncrement = true;
                // Seed and step are both -1, so numbering starts at -1 and counts down. For
                // example, three report rows created in one run get -1, -2 and -3, and none of
                // them can clash with a positive ID loaded from the database.
                this.columnReportID.AutoIncrementSeed = -1;
                this.columnReportID.AutoIncrementStep = -1;
                // JobID is required, and it is the only non-key column in this dataset that is
                // made non-null.
                this.columnJobID.AllowDBNull = false;
                // Yes/No columns start as No, as the database stores them.
                this.columnIsIgnored.DefaultValue = ((bool)(false));
            }

            /// <summary>
            /// The new row already has its next negative ReportID and IsIgnored set to false. JobID
            /// is DBNull and has to be set before the add.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ReportRow NewReportRow() {
                return ((ReportRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ReportRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ReportRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class _zsVersionDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// The five column fields of this table. None of them carries a key, default or
            /// non-null rule.
            /// </summary>
            private global::System.Data.DataColumn columnDateCreated;

            private global::System.Data.DataColumn columnVersion;

            private global::System.Data.DataColumn columnDeveloper;

            private global::System.Data.DataColumn columnRequiredChange;

            private global::System.Data.DataColumn columnNote;

            /// <summary>
            /// Builds the five columns while the table is named "_zsVersion", the name InitVars
            /// uses to find it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public _zsVersionDataTable() {
                this.TableName = "_zsVersion";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal _zsVersionDataTable(global::System.Data.DataTable table) {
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
            protected _zsVersionDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateCreatedColumn {
                get {
                    return this.columnDateCreated;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VersionColumn {
                get {
                    return this.columnVersion;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeveloperColumn {
                get {
                    return this.columnDeveloper;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RequiredChangeColumn {
                get {
                    return this.columnRequiredChange;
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
            public _zsVersionRow this[int index] {
                get {
                    return ((_zsVersionRow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// No constraints apply to this table, so any row made by New_zsVersionRow can be
            /// added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Add_zsVersionRow(_zsVersionRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                _zsVersionDataTable cln = ((_zsVersionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new _zsVersionDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnDateCreated = base.Columns["DateCreated"];
                this.columnVersion = base.Columns["Version"];
                this.columnDeveloper = base.Columns["Developer"];
                this.columnRequiredChange = base.Columns["RequiredChange"];
                this.columnNote = base.Columns["Note"];
            }

            /// <summary>
            /// Creates the five columns in order and adds no key. Rows.Find therefore cannot be
            /// used on this table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnDateCreated = new global::System.Data.DataColumn("DateCreated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateCreated);
                this.columnVersion = new global::System.Data.DataColumn("Version", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVersion);
                this.columnDeveloper = new global::System.Data.DataColumn("Developer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeveloper);
                // RequiredChange is an int with no default value, so it stays DBNull until it is
                // set.
                this.columnRequiredChange = new global::System.Data.DataColumn("RequiredChange", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRequiredChange);
                this.columnNote = new global::System.Data.DataColumn("Note", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNote);
            }

            /// <summary>
            /// The new row is detached, and every column holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public _zsVersionRow New_zsVersionRow() {
                return ((_zsVersionRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new _zsVersionRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(_zsVersionRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class VSProjectDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Primary key column. New rows number themselves upward from 1.
            /// </summary>
            private global::System.Data.DataColumn columnProjectID;

            /// <summary>
            /// Child column of PathVSProject. No constraint checks it against the Path table.
            /// </summary>
            private global::System.Data.DataColumn columnPathID;

            private global::System.Data.DataColumn columnProjectName;

            /// <summary>
            /// Builds the three columns and the ProjectID key while the table is named "VSProject".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public VSProjectDataTable() {
                this.TableName = "VSProject";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal VSProjectDataTable(global::System.Data.DataTable table) {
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
            protected VSProjectDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectIDColumn {
                get {
                    return this.columnProjectID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PathIDColumn {
                get {
                    return this.columnPathID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectNameColumn {
                get {
                    return this.columnProjectName;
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
            public VSProjectRow this[int index] {
                get {
                    return ((VSProjectRow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// ProjectID is already filled when the row comes from NewVSProjectRow. The add fails
            /// only if that value duplicates an existing ProjectID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddVSProjectRow(VSProjectRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                VSProjectDataTable cln = ((VSProjectDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new VSProjectDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnProjectID = base.Columns["ProjectID"];
                this.columnPathID = base.Columns["PathID"];
                this.columnProjectName = base.Columns["ProjectName"];
            }

            /// <summary>
            /// Creates the three columns, makes ProjectID the primary key and turns on its
            /// auto-numbering.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnProjectID = new global::System.Data.DataColumn("ProjectID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectID);
                this.columnPathID = new global::System.Data.DataColumn("PathID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPathID);
                this.columnProjectName = new global::System.Data.DataColumn("ProjectName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectName);
                // The true argument makes ProjectID the primary key, so Rows.Find takes a
                // ProjectID.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("CodeAuditorDataSetKey6", new global::System.Data.DataColumn[] {
                                this.columnProjectID}, true));
                this.columnProjectID.AllowDBNull = false;
                this.columnProjectID.Unique = true;
                // New project rows take the next number after those loaded, and are saved under it.
                this.columnProjectID.AutoIncrement = true;
                // With seed 1 and the default step of 1, an empty table hands out 1, then 2, then
                // 3 to the first three new rows.
                this.columnProjectID.AutoIncrementSeed = 1;
            }

            /// <summary>
            /// The new row is detached, already holds its next ProjectID, and has PathID and
            /// ProjectName set to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public VSProjectRow NewVSProjectRow() {
                return ((VSProjectRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new VSProjectRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(VSProjectRow);
            }
        }

        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class RuleTestDataTable {

            /// <summary>
            /// The RuleTestID column field. Rows are added through AddRuleTestRow below.
            /// </summary>
            private global::System.Data.DataColumn columnRuleTestID;

            /// <summary>
            /// Child column of RuleRuleTest, picked up by the dataset through RuleIDColumn when the
            /// relation is built.
            /// </summary>
            private global::System.Data.DataColumn columnRuleID;

            /// <summary>
            /// Enabled and ShouldPass are the Yes/No columns of a test row.
            /// </summary>
            private global::System.Data.DataColumn columnEnabled;

            private global::System.Data.DataColumn columnTestCaseName;

            private global::System.Data.DataColumn columnTestCase;

            private global::System.Data.DataColumn columnShouldPass;

            private global::System.Data.DataColumn columnDateCreated;

            private global::System.Data.DataColumn columnEmpCreated;

            private global::System.Data.DataColumn columnDateUpdated;

            private global::System.Data.DataColumn columnEmpUpdated;

            /// <summary>
            /// Hold the delegates subscribed to this table's row events: changing, changed,
            /// deleting and deleted. Each field is null while it has no subscriber.
            /// </summary>
            private RuleTestRowChangeEventHandler ruleTestRowChanging;

            private RuleTestRowChangeEventHandler ruleTestRowChanged;

            private RuleTestRowChangeEventHandler ruleTestRowDeleting;

            private RuleTestRowChangeEventHandler ruleTestRowDeleted;

            /// <summary>
            /// The table is named "RuleTest" before InitClass so the relation and InitVars find it
            /// under that name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RuleTestDataTable() {
                this.TableName = "RuleTest";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies only table-level settings from the scratch schema table. Columns come later
            /// through Merge.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RuleTestDataTable(global::System.Data.DataTable table) {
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

            /// <summary>
            /// The base constructor restores the columns and rows; InitVars binds the column fields
            /// to them by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected RuleTestDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RuleTestIDColumn {
                get {
                    return this.columnRuleTestID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RuleIDColumn {
                get {
                    return this.columnRuleID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EnabledColumn {
                get {
                    return this.columnEnabled;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TestCaseNameColumn {
                get {
                    return this.columnTestCaseName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TestCaseColumn {
                get {
                    return this.columnTestCase;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ShouldPassColumn {
                get {
                    return this.columnShouldPass;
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

            /// <summary>
            /// Counts all rows in Rows, including deleted rows that have not yet been accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// Casts the row at a position to RuleTestRow. Positions run from zero to Count minus
            /// one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RuleTestRow this[int index] {
                get {
                    return ((RuleTestRow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// Adds the row to Rows, which checks it against the table's constraints and fails if
            /// one is broken.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddRuleTestRow(RuleTestRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Enumerates the underlying DataRow objects, which can be cast to RuleTestRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
        }
    }
}

#pragma warning restore 1591
