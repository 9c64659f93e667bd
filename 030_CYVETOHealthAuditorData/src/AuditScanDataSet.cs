/*
 * Typed dataset of the AuditScan table: the score one audit tool gave one scan. The table name
 * matches the server's, because the wrappers merge its tables by name.
 */
using System;
using System.Collections;
using System.Data;

namespace CYVETO.HealthAuditor.Data
{
	/// <summary>
	/// Scores of scans by audit tool.
	/// </summary>
	public class AuditScanDataSet : DataSet
	{
		private AuditScanDataTable tableAuditScan;

		public AuditScanDataSet()
		{
			this.DataSetName = "AuditScanDataSet";
			this.tableAuditScan = new AuditScanDataTable();
			// The table is added once here, so AuditScan and Tables["AuditScan"] are the same
			// object.
			this.Tables.Add(this.tableAuditScan);
		}

		public AuditScanDataTable AuditScan
		{
			get { return this.tableAuditScan; }
		}

		public class AuditScanDataTable : DataTable, IEnumerable
		{
			public AuditScanDataTable() : base("AuditScan")
			{
				DataColumn auditToolID = this.Columns.Add("AuditToolID", typeof(int));
				auditToolID.AllowDBNull = false;
				DataColumn scanID = this.Columns.Add("ScanID", typeof(int));
				scanID.AllowDBNull = false;
				this.Columns.Add("Score", typeof(double));
				// The key is the pair of tool and scan: adding a second row with both values equal
				// throws ConstraintException, while Score alone may stay null.
				this.PrimaryKey = new DataColumn[] { auditToolID, scanID };
			}

			public AuditScanRow NewAuditScanRow()
			{
				// NewRow goes through NewRowFromBuilder, so the cast holds; the row joins the
				// table only when it is passed to AddAuditScanRow.
				return (AuditScanRow)this.NewRow();
			}

			public void AddAuditScanRow(AuditScanRow row)
			{
				this.Rows.Add(row);
			}

			public IEnumerator GetEnumerator()
			{
				// Yields every row as object; each one is an AuditScanRow.
				return this.Rows.GetEnumerator();
			}

			protected override DataTable CreateInstance()
			{
				// Lets Clone and Copy build an AuditScanDataTable with the same columns and key.
				return new AuditScanDataTable();
			}

			protected override Type GetRowType()
			{
				return typeof(AuditScanRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new AuditScanRow(builder);
			}
		}

		public class AuditScanRow : DataRow
		{
			internal AuditScanRow(DataRowBuilder builder) : base(builder)
			{
			}

			public int AuditToolID
			{
				// Each property reads and writes its column by name, so renaming a column in the
				// table constructor must be matched here.
				get { return (int)this["AuditToolID"]; }
				set { this["AuditToolID"] = value; }
			}

			public int ScanID
			{
				get { return (int)this["ScanID"]; }
				set { this["ScanID"] = value; }
			}

			public double Score
			{
				get { return (double)this["Score"]; }
				set { this["Score"] = value; }
			}
		}
	}
}
