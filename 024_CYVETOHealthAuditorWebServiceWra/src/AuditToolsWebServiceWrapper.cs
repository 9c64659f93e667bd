/*
 * Adds two lookups to the audit-tools wrapper. One finds a tool's ID by exact name over the full
 * tool list; the other passes a scan-and-tool rank request straight to the remote service.
 */
using System;
using CYVETO.HealthAuditor.Data;
using CYVETO.HealthAuditor.WebServiceWrapper.Base;
using CYVETO.HealthAuditor.BusinessServiceInterfaces;
namespace CYVETO.HealthAuditor.WebServiceWrapper
{
	/// <summary>
	/// This wrapper allows self contained direct access to the web service by using 
	/// business logic data classes as parameters rather than needing to be constructed manually 
	/// </summary>

	public class AuditToolsWebServiceWrapper : AuditToolsWebServiceWrapperBase, IAuditToolsService
	{

		public AuditToolsWebServiceWrapper(string urlBase) : base(urlBase)
		{
		}

		//custom methods specific to this Service

		public int GetAuditToolIDbyToolName(string toolName)
		{
			AuditToolsDataSet toolsDS = new AuditToolsDataSet();
			// Every call downloads the whole tool table before searching it.
			GetAll(toolsDS);
			foreach (AuditToolsDataSet.AuditToolsRow tr in toolsDS.AuditTools)
				if (tr.ToolName.Equals(toolName))	return tr.AuditToolID;
			// -1 means no name matched. string.Equals here is ordinal and case-sensitive, so
			// "Lint" does not find "lint".
			return -1;
		}

		public int GetRankbyScanIDAuditToolID(int ScanID, int ToolID)
		{
			return ServiceInstance.GetRankbyScanIDAuditToolID(ScanID,ToolID);
		}
	}
}
