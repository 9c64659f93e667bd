/*
 * Records one audit score by putting a single row with the tool ID, scan ID and score into a new
 * typed dataset and posting it through the inherited UpdateDataSet.
 */
using CYVETO.HealthAuditor.BusinessServiceInterfaces;
using CYVETO.HealthAuditor.Data;
using CYVETO.HealthAuditor.WebServiceWrapper.Base;

namespace CYVETO.HealthAuditor.WebServiceWrapper
{
    public class AuditScanWebServiceWrapper : AuditScanWebServiceWrapperBase, IAuditScanService
    {
        public AuditScanWebServiceWrapper(string urlBase) : base(urlBase)
        {
        }

        //------------------------------
        // Main entry point for new audit
        //------------------------------
        public int NewAuditScore(int auditToolID, int scanID, double score)
        {
            AuditScanDataSet mydata = new AuditScanDataSet();
            AuditScanDataSet.AuditScanRow myRow = mydata.AuditScan.NewAuditScanRow();
            myRow.AuditToolID = auditToolID;
            myRow.ScanID = scanID;
            myRow.Score = score;
            mydata.AuditScan.AddAuditScanRow(myRow);
            // Returns how many rows the server sent back, not a new key. So 0 means an empty
            // reply, and a positive count refills mydata from that reply.
            return (UpdateDataSet(mydata));
        }
    }
}
