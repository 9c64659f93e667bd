/*
 * Adds scan-specific calls on top of the Scans base wrapper. It creates a scan row and gets back
 * the new key, and it passes ranking and top-result requests directly to the remote Scans service.
 */
using System;
using System.Data;
using CYVETO.HealthAuditor.Data;
using CYVETO.HealthAuditor.WebServiceWrapper.Base;
using CYVETO.HealthAuditor.BusinessServiceInterfaces;
namespace CYVETO.HealthAuditor.WebServiceWrapper
{

	/// <summary>
	/// This wrapper allows self contained direct access to the web service by using 
	/// business logic data classes as parameters rather than needing to be constructed manually 
	/// </summary>

	public class ScansWebServiceWrapper : ScansWebServiceWrapperBase, IScansService
	{

		public ScansWebServiceWrapper(string urlBase) : base(urlBase)
		{
		}

		/// <summary>
		/// Updates a dataset and returns the primary key ID of a new entry, if relevent
		/// </summary>
		/// <param name="myDs">Dataset </param>
		/// <returns>New PK ID</returns>
		public int GetIDByUpdatingDataSet(System.Data.DataSet myDs)
		{
			// The server does the insert and picks the key; this wrapper only forwards the
			// dataset.
			return ServiceInstance.GetIDByUpdatingDataSet(myDs);
		}

		//custom methods specific to this Service

		public int NewScanEntry(string ProjectName, int StatementCount, System.DateTime DateCreated)
		{
			ScansDataSet myDs = new ScansDataSet();
			ScansDataSet.ScansRow myRow = myDs.Scans.NewScansRow();
			myRow.ProjectName = ProjectName;
			myRow.StatementCount = StatementCount;
			myRow.DateCreated = DateCreated;
			myDs.Scans.AddScansRow(myRow);
			// Unlike the inherited UpdateDataSet, this returns the server's key for the new scan,
			// not a row count.
			return GetIDByUpdatingDataSet(myDs);
		}

		public DataSet GetTopByToolsID(int toolID, int topNumber)
		{
			// Returns the server's DataSet as is, without merging it into a typed dataset.
			return ServiceInstance.GetTopByToolsID(toolID,topNumber);
		}

		public int GetStatementCountRankByScanID(int ScanID)
		{
			// Ranking is computed remotely; this only forwards the scan ID.
			return ServiceInstance.GetStatementCountRankByScanID(ScanID);
		}
	}
}
