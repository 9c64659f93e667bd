/*
 * Stand-in for the Health Auditor ranking server's database. Keeps the three tables of the ranking
 * schema (Scans, AuditTools, AuditScan) in one XML file under the site, applies the rows posted to
 * the services and computes ranks: a scan by its statement count among all scans, a score among
 * the scores of the same tool. A missing file starts with the audit tools that post scores.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;

namespace RankingServer
{
	public sealed class RankingStore
	{
		static readonly object fileLock = new object();

		private RankingStore()
		{
		}

		static string DataFile
		{
			get
			{
				string file = ConfigurationManager.AppSettings["RankingDataFile"];
				if (string.IsNullOrEmpty(file))
				{
					file = "App_Data/Ranking.xml";
				}
				return Path.Combine(HttpRuntime.AppDomainAppPath, file);
			}
		}

		static DataSet CreateSchema()
		{
			DataSet ds = new DataSet("Ranking");

			DataTable scans = ds.Tables.Add("Scans");
			DataColumn scanID = scans.Columns.Add("ScanID", typeof(int));
			scanID.AutoIncrement = true;
			scanID.AutoIncrementSeed = 1;
			scans.Columns.Add("ProjectName", typeof(string));
			scans.Columns.Add("StatementCount", typeof(int));
			scans.Columns.Add("DateCreated", typeof(DateTime));
			scans.PrimaryKey = new DataColumn[] { scanID };

			DataTable tools = ds.Tables.Add("AuditTools");
			tools.Columns.Add("AuditToolID", typeof(int));
			tools.Columns.Add("ToolName", typeof(string));
			tools.Columns.Add("ToolCompany", typeof(string));
			tools.PrimaryKey = new DataColumn[] { tools.Columns["AuditToolID"] };

			DataTable auditScan = ds.Tables.Add("AuditScan");
			auditScan.Columns.Add("AuditToolID", typeof(int));
			auditScan.Columns.Add("ScanID", typeof(int));
			auditScan.Columns.Add("Score", typeof(double));
			auditScan.PrimaryKey = new DataColumn[] { auditScan.Columns["AuditToolID"], auditScan.Columns["ScanID"] };

			return ds;
		}

		static DataSet Load()
		{
			DataSet ds = CreateSchema();
			if (File.Exists(DataFile))
			{
				ds.ReadXml(DataFile);
				// The next key follows the highest one kept.
				DataTable scans = ds.Tables["Scans"];
				object maxID = scans.Compute("MAX(ScanID)", "");
				if (maxID != DBNull.Value)
				{
					scans.Columns["ScanID"].AutoIncrementSeed = (int)maxID + 1;
				}
			}
			else
			{
				ds.Tables["AuditTools"].Rows.Add(new object[] { 1, "CYVETO Code Auditor", "CYVETO" });
				ds.Tables["AuditTools"].Rows.Add(new object[] { 2, "FxCop", "Microsoft" });
				ds.Tables["AuditTools"].Rows.Add(new object[] { 3, "NUnit", "NUnit" });
			}
			ds.AcceptChanges();
			return ds;
		}

		static void Save(DataSet ds)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(DataFile));
			ds.AcceptChanges();
			ds.WriteXml(DataFile, XmlWriteMode.WriteSchema);
		}

		/// <summary>
		/// Rows of one table that pass the filter, as a dataset holding that table.
		/// </summary>
		public static DataSet Select(string tableName, string filter, string sort, int top)
		{
			lock (fileLock)
			{
				DataTable table = Load().Tables[tableName];
				DataSet result = new DataSet("Ranking");
				DataTable copy = table.Clone();
				result.Tables.Add(copy);
				DataRow[] rows = table.Select(filter, sort);
				for (int i = 0; i < rows.Length && (top < 0 || i < top); i++)
				{
					copy.ImportRow(rows[i]);
				}
				result.AcceptChanges();
				return result;
			}
		}

		/// <summary>
		/// Applies the added, changed and deleted rows of the posted table of that name. An added
		/// scan gets the next ScanID; other rows replace the row with the same key. Returns the
		/// stored rows that were added or changed, as a dataset holding that table, and through
		/// lastKey the key of the last scan added.
		/// </summary>
		public static DataSet Update(string tableName, DataSet posted, out int lastKey)
		{
			lastKey = 0;
			lock (fileLock)
			{
				DataSet ds = Load();
				DataTable table = ds.Tables[tableName];
				DataSet result = new DataSet("Ranking");
				DataTable reply = table.Clone();
				result.Tables.Add(reply);

				DataTable changes = posted.Tables[tableName];
				if (changes != null)
				{
					foreach (DataRow row in changes.Rows)
					{
						if (row.RowState == DataRowState.Deleted)
						{
							DataRow old = table.Rows.Find(keyOf(table, row, DataRowVersion.Original));
							if (old != null)
							{
								old.Delete();
							}
							continue;
						}

						DataRow stored;
						if (table.Columns[0].AutoIncrement && row.RowState == DataRowState.Added)
						{
							stored = table.NewRow();
							copyValues(row, stored, true);
							table.Rows.Add(stored);
							lastKey = (int)stored[0];
						}
						else
						{
							stored = table.Rows.Find(keyOf(table, row, DataRowVersion.Current));
							if (stored == null)
							{
								stored = table.NewRow();
								copyValues(row, stored, false);
								table.Rows.Add(stored);
							}
							else
							{
								copyValues(row, stored, false);
							}
						}
						reply.ImportRow(stored);
					}
				}

				Save(ds);
				result.AcceptChanges();
				return result;
			}
		}

		static object[] keyOf(DataTable table, DataRow row, DataRowVersion version)
		{
			object[] key = new object[table.PrimaryKey.Length];
			for (int i = 0; i < key.Length; i++)
			{
				key[i] = row[table.PrimaryKey[i].ColumnName, version];
			}
			return key;
		}

		static void copyValues(DataRow from, DataRow to, bool skipAutoKey)
		{
			foreach (DataColumn column in to.Table.Columns)
			{
				if (skipAutoKey && column.AutoIncrement)
				{
					continue;
				}
				if (from.Table.Columns.Contains(column.ColumnName))
				{
					to[column.ColumnName] = from[column.ColumnName];
				}
			}
		}

		/// <summary>
		/// 1 for the scan with the most statements; 0 for an unknown scan.
		/// </summary>
		public static int StatementCountRank(int scanID)
		{
			lock (fileLock)
			{
				DataTable scans = Load().Tables["Scans"];
				DataRow scan = scans.Rows.Find(scanID);
				if (scan == null)
				{
					return 0;
				}
				return scans.Select("StatementCount > " + (int)scan["StatementCount"]).Length + 1;
			}
		}

		/// <summary>
		/// 1 for the best score among the tool's scores; 0 when the scan has no score of the tool.
		/// </summary>
		public static int ScoreRank(int scanID, int toolID)
		{
			lock (fileLock)
			{
				DataTable auditScan = Load().Tables["AuditScan"];
				DataRow score = auditScan.Rows.Find(new object[] { toolID, scanID });
				if (score == null)
				{
					return 0;
				}
				double value = (double)score["Score"];
				int better = 0;
				foreach (DataRow row in auditScan.Select("AuditToolID = " + toolID))
				{
					if ((double)row["Score"] > value)
					{
						better++;
					}
				}
				return better + 1;
			}
		}
	}
}
