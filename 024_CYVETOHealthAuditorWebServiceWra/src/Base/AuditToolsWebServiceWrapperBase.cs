/*
 * Wraps the AuditTools SOAP proxy the same way as the other base wrappers: one proxy per wrapper,
 * built at construction for AuditToolsService.asmx. GetAll, GetByQuery and GetByAuditToolID merge
 * the first returned table into the caller's dataset and return its row count. UpdateDataSet posts
 * changes and replaces the dataset with the reply.
 */
using System.Data;
using RAD.AppFramework.QueryObjects;
using CYVETO.HealthAuditor.Data;
using CYVETO.HealthAuditor.BusinessServiceInterfaces.Base;

namespace CYVETO.HealthAuditor.WebServiceWrapper.Base
{
	public class AuditToolsWebServiceWrapperBase : WebServiceWrapperBase, IAuditToolsServiceBase
	{
		protected string m_UrlBase;
		private CYVETO.HealthAuditor.WebServiceWrapper.AuditToolsWebService.AuditToolsService  m_ServiceInstance;

		public AuditToolsWebServiceWrapperBase(string urlBase)
		{
			m_UrlBase = urlBase;

			// The proxy depends on m_UrlBase being set just above; the single instance is then
			// reused for every call this wrapper makes.
			m_ServiceInstance = this.CreateServiceInstance();
		}

		protected AuditToolsWebService.AuditToolsService ServiceInstance
		{
			get
			{
				return m_ServiceInstance;
			}
		}

		protected virtual AuditToolsWebService.AuditToolsService CreateServiceInstance()
		{
			AuditToolsWebService.AuditToolsService serviceInstance = new AuditToolsWebService.AuditToolsService();
			// urlBase is joined with no separator added, so it needs its trailing slash.
			serviceInstance.Url = m_UrlBase + "AuditToolsService.asmx";
			InitializeInstance(serviceInstance);
			return serviceInstance;
		}

		#region Methods

		public int GetAll(AuditToolsDataSet dataSetFill)
		{
			DataTable dt = ServiceInstance.GetAll().Tables[0];
			// Only Tables[0] of the reply is used; repeated calls keep adding rows to dataSetFill.
			dataSetFill.Merge(dt);
			return dt.Rows.Count;
		}

		public int GetByQuery(DataSet dataSetFill, Query queryDefinition)
		{
			DataTable dt = ServiceInstance.GetByQuery(queryDefinition).Tables[0];
			dataSetFill.Merge(dt);
			return dt.Rows.Count;
		}

		public int UpdateDataSet(AuditToolsDataSet dataSetUpdate)
		{
			DataSet updatedDataSet = ServiceInstance.UpdateDataSet(dataSetUpdate);
			// The count is the number of rows in the reply's first table, so 0 means the server
			// returned nothing for that table.
			int affectedRows = updatedDataSet.Tables[0].Rows.Count;
			if (affectedRows > 0)
			{
				// Clear then Merge makes the dataset mirror the server's reply, e.g. including
				// values the server filled in, instead of holding both versions.
				dataSetUpdate.Clear();
				dataSetUpdate.Merge(updatedDataSet);
			}
			return affectedRows;
		}
		#endregion

		#region ByFkeys

		public int GetByAuditToolID(AuditToolsDataSet dataSetFill, int AuditToolID)
		{
			// Fetches rows for one tool ID; an unknown ID gives an empty table and returns 0.
			DataTable dt = ServiceInstance.GetByAuditToolID(AuditToolID).Tables[0];
			dataSetFill.Merge(dt);
			return dt.Rows.Count;
		}
		#endregion
	}
}
