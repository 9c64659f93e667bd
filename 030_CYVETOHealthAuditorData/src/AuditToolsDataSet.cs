/*
 * Typed dataset of the AuditTools table: the audit tools that post scores, by ID and name. The
 * table name matches the server's, because the wrappers merge its tables by name.
 */
using System;
using System.Collections;
using System.Data;

namespace CYVETO.HealthAuditor.Data
{
	/// <summary>
	/// Audit tools known to the ranking server.
	/// </summary>
	public class AuditToolsDataSet : DataSet
	{
		/// <summary>
		/// Created once in the constructor and added to Tables, so the AuditTools property and
		/// Tables["AuditTools"] give the same table object.
		/// </summary>
		private AuditToolsDataTable tableAuditTools;

		public AuditToolsDataSet()
		{
			this.DataSetName = "AuditToolsDataSet";
			this.tableAuditTools = new AuditToolsDataTable();
			this.Tables.Add(this.tableAuditTools);
		}

		public AuditToolsDataTable AuditTools
		{
			get { return this.tableAuditTools; }
		}

		public class AuditToolsDataTable : DataTable, IEnumerable
		{
			public AuditToolsDataTable() : base("AuditTools")
			{
				DataColumn auditToolID = this.Columns.Add("AuditToolID", typeof(int));
				auditToolID.AllowDBNull = false;
				this.Columns.Add("ToolName", typeof(string));
				this.Columns.Add("ToolCompany", typeof(string));
				// With AuditToolID as the primary key, Rows.Find works by ID, and adding a second
				// row with an existing ID throws ConstraintException. A DataSet merge also updates
				// the row that has the same ID instead of adding another.
				this.PrimaryKey = new DataColumn[] { auditToolID };
			}

			public AuditToolsRow NewAuditToolsRow()
			{
				// The cast holds because NewRowFromBuilder below builds every row of this table as
				// an AuditToolsRow.
				return (AuditToolsRow)this.NewRow();
			}

			public void AddAuditToolsRow(AuditToolsRow row)
			{
				this.Rows.Add(row);
			}

			public IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			/// <summary>
			/// Overridden so that Clone and Copy give an AuditToolsDataTable with typed rows rather
			/// than a plain DataTable.
			/// </summary>
			protected override DataTable CreateInstance()
			{
				return new AuditToolsDataTable();
			}

			protected override Type GetRowType()
			{
				return typeof(AuditToolsRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new AuditToolsRow(builder);
			}
		}

		public class AuditToolsRow : DataRow
		{
			internal AuditToolsRow(DataRowBuilder builder) : base(builder)
			{
			}

			public int AuditToolID
			{
				get { return (int)this["AuditToolID"]; }
				set { this["AuditToolID"] = value; }
			}

			public string ToolName
			{
				// ToolName and ToolCompany allow DBNull, and on such a row this cast throws
				// InvalidCastException; IsNull("ToolName") tells the case apart beforehand.
				get { return (string)this["ToolName"]; }
				set { this["ToolName"] = value; }
			}

			public string ToolCompany
			{
				get { return (string)this["ToolCompany"]; }
				set { this["ToolCompany"] = value; }
			}
		}
	}
}
