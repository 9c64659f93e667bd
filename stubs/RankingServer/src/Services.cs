/*
 * Stand-in for the Health Auditor ranking web services: AuditScanService.asmx,
 * AuditToolsService.asmx and ScansService.asmx, with the operations the client proxies call. Each
 * works on its table of the RankingStore. A query object carries no criteria, so GetByQuery
 * answers with every row.
 */
using System.Data;
using System.Web.Services;
using RAD.AppFramework.QueryObjects;

namespace RankingServer
{
	[WebService(Namespace = "http://www.vendor.example/CYVETOHealthAuditor")]
	[WebServiceBinding(Name = "AuditScanServiceSoap", Namespace = "http://www.vendor.example/CYVETOHealthAuditor")]
	public class AuditScanService : WebService
	{
		[WebMethod]
		public DataSet UpdateDataSet(DataSet dataSetUpdate)
		{
			int lastKey;
			return RankingStore.Update("AuditScan", dataSetUpdate, out lastKey);
		}

		[WebMethod]
		public DataSet GetAll()
		{
			return RankingStore.Select("AuditScan", "", "", -1);
		}

		[WebMethod]
		public DataSet GetByQuery(Query queryDefinition)
		{
			return RankingStore.Select("AuditScan", "", "", -1);
		}
	}

	[WebService(Namespace = "http://www.vendor.example/CYVETOHealthAuditor")]
	[WebServiceBinding(Name = "AuditToolsServiceSoap", Namespace = "http://www.vendor.example/CYVETOHealthAuditor")]
	public class AuditToolsService : WebService
	{
		[WebMethod]
		public DataSet UpdateDataSet(DataSet dataSetUpdate)
		{
			int lastKey;
			return RankingStore.Update("AuditTools", dataSetUpdate, out lastKey);
		}

		[WebMethod]
		public DataSet GetAll()
		{
			return RankingStore.Select("AuditTools", "", "", -1);
		}

		[WebMethod]
		public DataSet GetByQuery(Query queryDefinition)
		{
			return RankingStore.Select("AuditTools", "", "", -1);
		}

		[WebMethod]
		public DataSet GetByAuditToolID(int AuditToolID)
		{
			return RankingStore.Select("AuditTools", "AuditToolID = " + AuditToolID, "", -1);
		}

		[WebMethod]
		public int GetRankbyScanIDAuditToolID(int ScanID, int ToolID)
		{
			return RankingStore.ScoreRank(ScanID, ToolID);
		}
	}

	[WebService(Namespace = "http://www.vendor.example/CYVETOHealthAuditor")]
	[WebServiceBinding(Name = "ScansServiceSoap", Namespace = "http://www.vendor.example/CYVETOHealthAuditor")]
	public class ScansService : WebService
	{
		[WebMethod]
		public DataSet UpdateDataSet(DataSet dataSetUpdate)
		{
			int lastKey;
			return RankingStore.Update("Scans", dataSetUpdate, out lastKey);
		}

		[WebMethod]
		public DataSet GetAll()
		{
			return RankingStore.Select("Scans", "", "", -1);
		}

		[WebMethod]
		public DataSet GetByQuery(Query queryDefinition)
		{
			return RankingStore.Select("Scans", "", "", -1);
		}

		[WebMethod]
		public DataSet GetByScanID(int ScanID)
		{
			return RankingStore.Select("Scans", "ScanID = " + ScanID, "", -1);
		}

		[WebMethod]
		public int GetIDByUpdatingDataSet(DataSet myDs)
		{
			int lastKey;
			RankingStore.Update("Scans", myDs, out lastKey);
			return lastKey;
		}

		[WebMethod]
		public DataSet GetTopByToolsID(int toolID, int topNumber)
		{
			return RankingStore.Select("AuditScan", "AuditToolID = " + toolID, "Score DESC", topNumber);
		}

		[WebMethod]
		public int GetStatementCountRankByScanID(int ScanID)
		{
			return RankingStore.StatementCountRank(ScanID);
		}
	}
}
