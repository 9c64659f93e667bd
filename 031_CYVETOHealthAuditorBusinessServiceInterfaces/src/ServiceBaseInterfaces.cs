/*
 * Table-level operations every ranking service offers: read all rows, read by query or by key
 * into a dataset, and post changed rows.
 */
using System.Data;
using RAD.AppFramework.QueryObjects;
using CYVETO.HealthAuditor.Data;

namespace CYVETO.HealthAuditor.BusinessServiceInterfaces.Base
{
	public interface IAuditScanServiceBase
	{
		int GetAll(AuditScanDataSet dataSetFill);

		int GetByQuery(DataSet dataSetFill, Query queryDefinition);

		int UpdateDataSet(AuditScanDataSet dataSetUpdate);
	}

	public interface IAuditToolsServiceBase
	{
		int GetAll(AuditToolsDataSet dataSetFill);

		int GetByQuery(DataSet dataSetFill, Query queryDefinition);

		int UpdateDataSet(AuditToolsDataSet dataSetUpdate);

		int GetByAuditToolID(AuditToolsDataSet dataSetFill, int AuditToolID);
	}

	public interface IScansServiceBase
	{
		int GetAll(ScansDataSet dataSetFill);

		int GetByQuery(DataSet dataSetFill, Query queryDefinition);

		int UpdateDataSet(ScansDataSet dataSetUpdate);

		int GetByScanID(ScansDataSet dataSetFill, int ScanID);
	}
}
