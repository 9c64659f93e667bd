/*
 * Services of the ranking server as the audit step uses them: record a scan and get its key, post a
 * tool's score for a scan, and read back the ranks. DataRetrievalFactory hands out implementations
 * of these for the configured connection method.
 */
using System;
using System.Data;
using CYVETO.HealthAuditor.BusinessServiceInterfaces.Base;

namespace CYVETO.HealthAuditor.BusinessServiceInterfaces
{
	/// <summary>
	/// Scores of scans by audit tool.
	/// </summary>
	public interface IAuditScanService : IAuditScanServiceBase
	{
		int NewAuditScore(int auditToolID, int scanID, double score);
	}

	/// <summary>
	/// Audit tools and the rank of a scan's score among a tool's scores.
	/// </summary>
	public interface IAuditToolsService : IAuditToolsServiceBase
	{
		int GetAuditToolIDbyToolName(string toolName);

		int GetRankbyScanIDAuditToolID(int ScanID, int ToolID);
	}

	/// <summary>
	/// Scans of solutions and the rank of a scan's statement count.
	/// </summary>
	public interface IScansService : IScansServiceBase
	{
		int GetIDByUpdatingDataSet(DataSet myDs);

		int NewScanEntry(string ProjectName, int StatementCount, DateTime DateCreated);

		DataSet GetTopByToolsID(int toolID, int topNumber);

		int GetStatementCountRankByScanID(int ScanID);
	}
}
