/*
 * The database-connection choice of the factory; every service it is asked for comes back as null.
 * Code that selects this method through configuration gets no usable service object and must check
 * each result before calling on it.
 */
using CYVETO.HealthAuditor.BusinessServiceInterfaces;

namespace CYVETO.HealthAuditor.DataRetrieval
{
    /// <summary>
    /// A DataRetrievalFactory class for enabling access to the
    /// database from DLL services
    /// </summary>
    public class DataRetrievalSqlConnection : DataRetrievalFactory
    {
        /// <summary>
        /// Returns null - there is no direct update method implemented
        /// </summary>
        /// <returns>A class that implements IAuditScanService</returns> 
        public override IAuditScanService CreateAuditScanService()
        {
            // A caller that uses the result without a null check gets a NullReferenceException on
            // its first member call.
            return null;
        }

        /// <summary>
        /// Returns null - there is no direct update method implemented
        /// </summary>
        /// <returns>A class that implements IAuditToolsService</returns> 
        public override IAuditToolsService CreateAuditToolsService()
        {
            return null;
        }

        /// <summary>
        /// Returns null - there is no direct update method implemented
        /// </summary>
        /// <returns>A class that implements IScansService</returns> 
        public override IScansService CreateScansService()
        {
            return null;
        }
    }
}
