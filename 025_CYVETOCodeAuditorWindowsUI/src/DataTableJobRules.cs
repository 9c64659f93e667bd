/*
 * The table behind the rules step's grid: one row per rule of the job, holding what the grid
 * shows (enabled flag, rule type, name, file filter, file count text, replace flag) and the rule's
 * id, by which the form finds a rule's row again. Form04RulesForm builds a fresh table on each
 * DataBind; nothing here is stored.
 */
using System;
using System.Data;

namespace CYVETO.CodeAuditor.Data.JobRule
{
	/// <summary>
	/// Typed table of the job's rules as the rules grid shows them.
	/// </summary>
	public class DataTableJobRulesDataTable : DataTable
	{
		/// <summary>
		/// These column handles are set by InitClass on a new table and by InitVars on a clone, so
		/// the row properties index by column object instead of looking up by name.
		/// </summary>
		private DataColumn columnIsEnabledList;
		private DataColumn columnRuleType;
		private DataColumn columnRuleNameList;
		private DataColumn columnSearchIn;
		private DataColumn columnNumberOfFiles;
		private DataColumn columnShouldReplace;
		private DataColumn columnRuleId;

		/// <summary>
		/// The constructor names the table and builds all seven columns at once, so a new table can
		/// take rows right away.
		/// </summary>
		public DataTableJobRulesDataTable()
		{
			this.TableName = "DataTableJobRules";
			this.InitClass();
		}

		/// <summary>
		/// These read-only handles are what the row properties index by; after Clone they refer to
		/// the clone's own columns.
		/// </summary>
		public DataColumn IsEnabledListColumn { get { return this.columnIsEnabledList; } }
		public DataColumn RuleTypeColumn { get { return this.columnRuleType; } }
		public DataColumn RuleNameListColumn { get { return this.columnRuleNameList; } }
		public DataColumn SearchInColumn { get { return this.columnSearchIn; } }
		public DataColumn NumberOfFilesColumn { get { return this.columnNumberOfFiles; } }
		public DataColumn ShouldReplaceColumn { get { return this.columnShouldReplace; } }
		public DataColumn RuleIdColumn { get { return this.columnRuleId; } }

		public override DataTable Clone()
		{
			// base.Clone makes the copy through CreateInstance, so the copy is a
			// DataTableJobRulesDataTable and this cast holds.
			DataTableJobRulesDataTable cln = (DataTableJobRulesDataTable)base.Clone();
			// InitVars re-reads the columns by name in the copy, so the cached fields refer to the
			// columns the clone actually holds.
			cln.InitVars();
			return cln;
		}

		protected override DataTable CreateInstance()
		{
			// DataTable calls this whenever it needs an empty table of the same kind, which keeps
			// copies typed.
			return new DataTableJobRulesDataTable();
		}

		internal void InitVars()
		{
			// Each lookup is by column name; a name that is missing leaves its field null.
			this.columnIsEnabledList = this.Columns["IsEnabledList"];
			this.columnRuleType = this.Columns["RuleType"];
			this.columnRuleNameList = this.Columns["RuleNameList"];
			this.columnSearchIn = this.Columns["SearchIn"];
			this.columnNumberOfFiles = this.Columns["NumberOfFiles"];
			this.columnShouldReplace = this.Columns["ShouldReplace"];
			this.columnRuleId = this.Columns["RuleId"];
		}

		private void InitClass()
		{
			// The order of the Adds sets the column order, with RuleId last at index 6.
			this.columnIsEnabledList = new DataColumn("IsEnabledList", typeof(bool), null, MappingType.Element);
			this.Columns.Add(this.columnIsEnabledList);
			this.columnRuleType = new DataColumn("RuleType", typeof(int), null, MappingType.Element);
			this.Columns.Add(this.columnRuleType);
			this.columnRuleNameList = new DataColumn("RuleNameList", typeof(string), null, MappingType.Element);
			this.Columns.Add(this.columnRuleNameList);
			this.columnSearchIn = new DataColumn("SearchIn", typeof(string), null, MappingType.Element);
			this.Columns.Add(this.columnSearchIn);
			// NumberOfFiles is a string column, so the grid shows the text exactly as it was set,
			// with no number formatting.
			this.columnNumberOfFiles = new DataColumn("NumberOfFiles", typeof(string), null, MappingType.Element);
			this.Columns.Add(this.columnNumberOfFiles);
			this.columnShouldReplace = new DataColumn("ShouldReplace", typeof(bool), null, MappingType.Element);
			this.Columns.Add(this.columnShouldReplace);
			// No key, unique constraint or not-null rule is set on RuleId here.
			this.columnRuleId = new DataColumn("RuleId", typeof(int), null, MappingType.Element);
			this.Columns.Add(this.columnRuleId);
		}

		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			// NewRow goes through this method, so every row of this table can be cast to
			// DataTableJobRulesRow.
			return new DataTableJobRulesRow(builder);
		}

		protected override Type GetRowType()
		{
			return typeof(DataTableJobRulesRow);
		}
	}

	/// <summary>
	/// One rule of the job as the rules grid shows it.
	/// </summary>
	public class DataTableJobRulesRow : DataRow
	{
		private DataTableJobRulesDataTable tableDataTableJobRules;

		internal DataTableJobRulesRow(DataRowBuilder rb) : base(rb)
		{
			// The typed table is cached here so that each property can reach its column handle
			// without casting again.
			this.tableDataTableJobRules = (DataTableJobRulesDataTable)this.Table;
		}

		public bool IsEnabledList
		{
			get
			{
				// A null enabled flag reads as false instead of throwing.
				if (this.IsNull(this.tableDataTableJobRules.IsEnabledListColumn))
				{
					return false;
				}
				return (bool)this[this.tableDataTableJobRules.IsEnabledListColumn];
			}
			set { this[this.tableDataTableJobRules.IsEnabledListColumn] = value; }
		}

		public int RuleType
		{
			get
			{
				try
				{
					// Unboxing DBNull fails this cast; the catch turns the failure into a
					// StrongTypingException, so call IsRuleTypeNull first when a null is possible.
					return (int)this[this.tableDataTableJobRules.RuleTypeColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'RuleType' in table 'DataTableJobRules' is DBNull.", e);
				}
			}
			set { this[this.tableDataTableJobRules.RuleTypeColumn] = value; }
		}

		public string RuleNameList
		{
			// A null name reads as an empty string, so callers need no null check.
			get { return this.IsNull(this.tableDataTableJobRules.RuleNameListColumn) ? string.Empty : (string)this[this.tableDataTableJobRules.RuleNameListColumn]; }
			set { this[this.tableDataTableJobRules.RuleNameListColumn] = value; }
		}

		public string SearchIn
		{
			// A null search filter reads as an empty string, the same as the name.
			get { return this.IsNull(this.tableDataTableJobRules.SearchInColumn) ? string.Empty : (string)this[this.tableDataTableJobRules.SearchInColumn]; }
			set { this[this.tableDataTableJobRules.SearchInColumn] = value; }
		}

		public string NumberOfFiles
		{
			// A null file count reads as an empty string, so the grid cell stays blank.
			get { return this.IsNull(this.tableDataTableJobRules.NumberOfFilesColumn) ? string.Empty : (string)this[this.tableDataTableJobRules.NumberOfFilesColumn]; }
			set { this[this.tableDataTableJobRules.NumberOfFilesColumn] = value; }
		}

		public bool ShouldReplace
		{
			get
			{
				try
				{
					// As with RuleType, a DBNull value here ends in a StrongTypingException;
					// IsShouldReplaceNull tests for it first.
					return (bool)this[this.tableDataTableJobRules.ShouldReplaceColumn];
				}
				catch (InvalidCastException e)
				{
					throw new StrongTypingException("The value for column 'ShouldReplace' in table 'DataTableJobRules' is DBNull.", e);
				}
			}
			set { this[this.tableDataTableJobRules.ShouldReplaceColumn] = value; }
		}

		public int RuleId
		{
			// This getter has no null guard, so a DBNull id throws InvalidCastException directly
			// from the cast.
			get { return (int)this[this.tableDataTableJobRules.RuleIdColumn]; }
			set { this[this.tableDataTableJobRules.RuleIdColumn] = value; }
		}

		public bool IsRuleTypeNull()
		{
			// This is true when RuleType holds DBNull, which is the case in which its getter would
			// throw.
			return this.IsNull(this.tableDataTableJobRules.RuleTypeColumn);
		}

		public bool IsShouldReplaceNull()
		{
			// This is true when ShouldReplace holds DBNull, so check it before reading the flag.
			return this.IsNull(this.tableDataTableJobRules.ShouldReplaceColumn);
		}
	}
}
