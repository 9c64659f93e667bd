/*
 * Typed dataset of the Scans table: one row per audited solution with its statement count. ScanID
 * is an auto-increment key, so a new row gets a temporary negative ID until the server assigns the
 * real one. The table name matches the server's, because the wrappers merge its tables by name.
 */
using System;
using System.Collections;
using System.Data;

namespace CYVETO.HealthAuditor.Data
{
	/// <summary>
	/// Scans of solutions.
	/// </summary>
	public class ScansDataSet : DataSet
	{
		private ScansDataTable tableScans;

		public ScansDataSet()
		{
			this.DataSetName = "ScansDataSet";
			this.tableScans = new ScansDataTable();
			this.Tables.Add(this.tableScans);
		}

		public ScansDataTable Scans
		{
			get { return this.tableScans; }
		}

		public class ScansDataTable : DataTable, IEnumerable
		{
			public ScansDataTable() : base("Scans")
			{
				DataColumn scanID = this.Columns.Add("ScanID", typeof(int));
				scanID.AutoIncrement = true;
				scanID.AutoIncrementSeed = -1;
				scanID.AutoIncrementStep = -1;
				scanID.AllowDBNull = false;
				this.Columns.Add("ProjectName", typeof(string));
				this.Columns.Add("StatementCount", typeof(int));
				this.Columns.Add("DateCreated", typeof(DateTime));
				this.PrimaryKey = new DataColumn[] { scanID };
			}

			public ScansRow NewScansRow()
			{
				return (ScansRow)this.NewRow();
			}

			public void AddScansRow(ScansRow row)
			{
				this.Rows.Add(row);
			}

			public IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			protected override DataTable CreateInstance()
			{
				return new ScansDataTable();
			}

			protected override Type GetRowType()
			{
				return typeof(ScansRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ScansRow(builder);
			}
		}

		public class ScansRow : DataRow
		{
			internal ScansRow(DataRowBuilder builder) : base(builder)
			{
			}

			public int ScanID
			{
				get { return (int)this["ScanID"]; }
				set { this["ScanID"] = value; }
			}

			public string ProjectName
			{
				get { return (string)this["ProjectName"]; }
				set { this["ProjectName"] = value; }
			}

			public int StatementCount
			{
				get { return (int)this["StatementCount"]; }
				set { this["StatementCount"] = value; }
			}

			public DateTime DateCreated
			{
				get { return (DateTime)this["DateCreated"]; }
				set { this["DateCreated"] = value; }
			}
		}
	}
}
