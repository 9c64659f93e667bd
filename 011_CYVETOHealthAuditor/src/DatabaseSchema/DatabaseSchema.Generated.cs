/*
 * Maps three database tables to enums whose members stand for columns, with attributes giving each
 * column's name, type, nullability and length. AuditScanTable holds one Score per pair of
 * AuditToolID and ScanID, so its two IDs join to AuditToolsTable and ScansTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RAD.AppFramework.Data;
using RAD.AppFramework.Reflection;
using RAD.AppFramework.QueryObjects;

namespace CYVETO.HealthAuditor.DatabaseSchema
{
	#region AuditScanTable

	/// <summary>
	/// Summary description for AuditScanTable.
	/// </summary>
	[DatabaseTable("gv_AuditScan")]
	public enum AuditScanTable
	{
		[DatabaseColumn("AuditToolID", DbType.Int32, AllowDBNull=false)]
		AuditToolID,
		[DatabaseColumn("ScanID", DbType.Int32, AllowDBNull=false)]
		ScanID,
		[DatabaseColumn("Score", DbType.Double)]
		Score
	}
	#endregion AuditScanTable

	#region AuditToolsTable

	/// <summary>
	/// Summary description for AuditToolsTable.
	/// </summary>
	[DatabaseTable("gv_AuditTools")]
	public enum AuditToolsTable
	{
		[DatabaseColumn("AuditToolID", DbType.Int32, AllowDBNull=false)]
		AuditToolID,
		/// <summary>
		/// Fixed-length ANSI text of 10 characters, unlike ProjectName's variable-length Unicode
		/// text of up to 200.
		/// </summary>
		[DatabaseColumn("ToolName", DbType.AnsiStringFixedLength, Length=10)]
		ToolName,
		[DatabaseColumn("ToolCompany", DbType.AnsiStringFixedLength, Length=10)]
		ToolCompany
	}
	#endregion AuditToolsTable

	#region ScansTable

	/// <summary>
	/// Summary description for ScansTable.
	/// </summary>
	[DatabaseTable("gv_Scans")]
	public enum ScansTable
	{
		[DatabaseColumn("ScanID", DbType.Int32, AllowDBNull=false)]
		ScanID,
		[DatabaseColumn("ProjectName", DbType.String, Length=200)]
		ProjectName,
		[DatabaseColumn("StatementCount", DbType.Int32)]
		StatementCount,
		[DatabaseColumn("DateCreated", DbType.DateTime)]
		DateCreated
	}
	#endregion ScansTable


}
