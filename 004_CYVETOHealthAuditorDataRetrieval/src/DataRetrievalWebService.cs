/*
 * Supplies the web service versions of the three service interfaces, each a wrapper built over the
 * root address given at construction. Every Create call builds a new wrapper, so two services
 * taken from one factory are separate objects that share only the address string.
 */
using CYVETO.HealthAuditor.WebServiceWrapper;
using CYVETO.HealthAuditor.BusinessServiceInterfaces;

namespace CYVETO.HealthAuditor.DataRetrieval
{
	/// <summary>
	/// A DataRetrievalFactory class for providing a set of methods for connecting 
	/// to the database through a remote web service
	/// </summary>
	public class DataRetrievalWebService : DataRetrievalFactory
	{
		/// <summary>
		/// Root address handed to every wrapper this factory creates; being protected, inheritors
		/// can read or replace it before a Create call.
		/// </summary>
		protected string m_sRootUrl;
        
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sBaseUrl">URL of the root of the web service interface</param>
		public DataRetrievalWebService(string sBaseUrl)
		{
			// No check is made here, so a null or empty address reaches the wrappers exactly as
			// given.
			this.m_sRootUrl = sBaseUrl;
		}

        /// <summary>
        /// Retrieves a WebServiceWrapper for the AuditScan
        /// </summary>
        /// <returns>A more specialised service interface that is this concrete class calling the web services</returns> 
        public override IAuditScanService CreateAuditScanService()
        {
            return (new AuditScanWebServiceWrapper(m_sRootUrl));
        }

        /// <summary>
        /// Retrieves a WebServiceWrapper for the AuditTools
        /// </summary>
        /// <returns>A more specialised service interface that is this concrete class calling the web services</returns> 
        public override IAuditToolsService CreateAuditToolsService()
        {
            return (new AuditToolsWebServiceWrapper(m_sRootUrl));
        }

        /// <summary>
        /// Retrieves a WebServiceWrapper for the Scans
        /// </summary>
        /// <returns>A more specialised service interface that is this concrete class calling the web services</returns> 
        public override IScansService CreateScansService()
        {
            return (new ScansWebServiceWrapper(m_sRootUrl));
        }
    }
}
