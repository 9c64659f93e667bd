/*
 * Wraps the Scans SOAP proxy. The constructor stores the base URL and creates one proxy for
 * ScansService.asmx, set up by the shared credential code. Fetch methods merge the reply's first
 * table into the caller's dataset and report its row count. UpdateDataSet sends changes and, when
 * rows come back, replaces the local contents with them.
 */
using System.Data;
using RAD.AppFramework.QueryObjects;
using CYVETO.HealthAuditor.Data;
using CYVETO.HealthAuditor.BusinessServiceInterfaces.Base;

namespace CYVETO.HealthAuditor.WebServiceWrapper.Base
{
	public class ScansWebServiceWrapperBase : WebServiceWrapperBase, IScansServiceBase
	{
		protected string m_UrlBase;
		private CYVETO.HealthAuditor.WebServiceWrapper.ScansWebService.ScansService  m_ServiceInstance;

		public ScansWebServiceWrapperBase(string urlBase)
		{
			m_UrlBase = urlBase;

			// The virtual factory is called here, after m_UrlBase is set, because it builds the
			// address from that field.
			m_ServiceInstance = this.CreateServiceInstance();
		}

		protected ScansWebService.ScansService ServiceInstance
		{
			get
			{
				return m_ServiceInstance;
			}
		}

		protected virtual ScansWebService.ScansService CreateServiceInstance()
		{
			ScansWebService.ScansService serviceInstance = new ScansWebService.ScansService();
			// The base URL must end with its separator, since nothing is inserted between it and
			// the file name.
			serviceInstance.Url = m_UrlBase + "ScansService.asmx";
			InitializeInstance(serviceInstance);
			return serviceInstance;
		}

		#region Methods

		public int GetAll(ScansDataSet dataSetFill)
		{
			DataTable dt = ServiceInstance.GetAll().Tables[0];
			// Merging appends to or updates rows already in dataSetFill; the count covers just
			// this reply.
			dataSetFill.Merge(dt);
			return dt.Rows.Count;
		}

		public int GetByQuery(DataSet dataSetFill, Query queryDefinition)
		{
			DataTable dt = ServiceInstance.GetByQuery(queryDefinition).Tables[0];
			dataSetFill.Merge(dt);
			return dt.Rows.Count;
		}

		public int UpdateDataSet(ScansDataSet dataSetUpdate)
		{
			DataSet updatedDataSet = ServiceInstance.UpdateDataSet(dataSetUpdate);
			int affectedRows = updatedDataSet.Tables[0].Rows.Count;
			// A reply with no rows skips the refresh, so the caller keeps its own unsent rows.
			if (affectedRows > 0)
			{
				dataSetUpdate.Clear();
				dataSetUpdate.Merge(updatedDataSet);
			}
			return affectedRows;
		}
		#endregion

		#region ByFkeys

		public int GetByScanID(ScansDataSet dataSetFill, int ScanID)
		{
			// Returns rows for one ScanID; 0 when none exist.
			DataTable dt = ServiceInstance.GetByScanID(ScanID).Tables[0];
			dataSetFill.Merge(dt);
			return dt.Rows.Count;
		}
		#endregion
	}
}
