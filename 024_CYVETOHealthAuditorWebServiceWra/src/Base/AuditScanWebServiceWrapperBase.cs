/*
 * Wraps the AuditScan SOAP proxy. The constructor keeps the base URL and builds one proxy for
 * AuditScanService.asmx, with credentials from the shared base. Reads merge the service's first
 * table into the caller's dataset and return its row count. Updates post the dataset and swap in
 * the server's reply.
 */
using System.Data;
using RAD.AppFramework.QueryObjects;
using CYVETO.HealthAuditor.Data;
using CYVETO.HealthAuditor.BusinessServiceInterfaces.Base;

namespace CYVETO.HealthAuditor.WebServiceWrapper.Base
{
	public class AuditScanWebServiceWrapperBase : WebServiceWrapperBase, IAuditScanServiceBase
	{
		protected string m_UrlBase;
		private CYVETO.HealthAuditor.WebServiceWrapper.AuditScanWebService.AuditScanService  m_ServiceInstance;

		public AuditScanWebServiceWrapperBase(string urlBase)
		{
			m_UrlBase = urlBase;

			// CreateServiceInstance reads m_UrlBase, so the field must be assigned first. Being
			// virtual, an override runs before any subclass constructor body.
			m_ServiceInstance = this.CreateServiceInstance();
		}

		protected AuditScanWebService.AuditScanService ServiceInstance
		{
			get
			{
				return m_ServiceInstance;
			}
		}

		protected virtual AuditScanWebService.AuditScanService CreateServiceInstance()
		{
			AuditScanWebService.AuditScanService serviceInstance = new AuditScanWebService.AuditScanService();
			// Plain concatenation, so urlBase must already end with its path separator.
			serviceInstance.Url = m_UrlBase + "AuditScanService.asmx";
			InitializeInstance(serviceInstance);
			return serviceInstance;
		}

		#region Methods

		public int GetAll(AuditScanDataSet dataSetFill)
		{
			DataTable dt = ServiceInstance.GetAll().Tables[0];
			// Merge adds to what dataSetFill already holds; the return value counts only the rows
			// fetched this call.
			dataSetFill.Merge(dt);
			return dt.Rows.Count;
		}

		public int GetByQuery(DataSet dataSetFill, Query queryDefinition)
		{
			DataTable dt = ServiceInstance.GetByQuery(queryDefinition).Tables[0];
			dataSetFill.Merge(dt);
			return dt.Rows.Count;
		}

		public int UpdateDataSet(AuditScanDataSet dataSetUpdate)
		{
			DataSet updatedDataSet = ServiceInstance.UpdateDataSet(dataSetUpdate);
			int affectedRows = updatedDataSet.Tables[0].Rows.Count;
			if (affectedRows > 0)
			{
				// Clearing first stops the posted rows from sitting beside the server's copies. An
				// empty reply leaves the caller's rows as they were.
				dataSetUpdate.Clear();
				dataSetUpdate.Merge(updatedDataSet);
			}
			return affectedRows;
		}
		#endregion
	}
}
