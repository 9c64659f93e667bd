/*
 * Picks which concrete factory supplies the audit scan, audit tools and scans services, based on
 * the configured connection method. Callers get one factory from GetDataRetrievalFactory and then
 * ask it for each service. Every service they use therefore comes from the same connection method.
 */
using System;
using CYVETO.HealthAuditor.Factory;
using CYVETO.HealthAuditor.BusinessServiceInterfaces;
using CYVETO.HealthAuditor.WebServiceWrapper;

namespace CYVETO.HealthAuditor.DataRetrieval
{
	/// <summary>
	/// A Factory class that returns the specific method classes used for providing 
	/// application interfaces for remote database access
	/// </summary>
	public abstract class DataRetrievalFactory
	{
		public abstract IAuditScanService CreateAuditScanService();
		public abstract IAuditToolsService CreateAuditToolsService();
		public abstract IScansService CreateScansService();

		/// <summary>
		/// A Factory method
		/// </summary>
		/// <returns>returns the DataRetrievalFactory inheritor that was configured</returns> 
		public static DataRetrievalFactory GetDataRetrievalFactory()
		{
			switch (Configuration.DataConnectionMethod)
			{
				case Factory.ConnectionMethod.WebServices:
					return new DataRetrievalWebService(Configuration.WebServiceRootUrl);
				case Factory.ConnectionMethod.LocalAreaNetwork:
					return new DataRetrievalSqlConnection();
				default:
					// Any ConnectionMethod value other than the two handled above throws here, so
					// this method never returns null.
					throw new ArgumentException("Unknown ConnectionMethod: " + Configuration.DataConnectionMethod);
			}
		}
	}
}
