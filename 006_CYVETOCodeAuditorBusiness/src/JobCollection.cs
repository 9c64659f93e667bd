/*
 * Lists the jobs of the loaded rules database, in table order. When no database is loaded yet, as
 * on the command line without /database, the configured one is loaded first.
 */
using System.Collections.Generic;
using System.Data;
using CYVETO.CodeAuditor.Common;

namespace CYVETO.CodeAuditor.Business
{
    public class JobCollection : List<Job>
    {
        /// <summary>
        /// One Job per job row that is not deleted; empty when no database could be loaded.
        /// </summary>
        public static JobCollection GetJobList()
        {
            CodeAuditorApplication ca = CodeAuditorApplication.Instance;
            if (ca.CodeAuditorDst == null)
                ca.ReloadDatabase(CodeAuditorConfiguration.Instance.DbPath);

            JobCollection jobs = new JobCollection();
            if (ca.CodeAuditorDst == null)
                return jobs;

            foreach (CodeAuditorDataSet.JobRow row in ca.CodeAuditorDst.Job)
            {
                if (row.RowState != DataRowState.Deleted)
                    jobs.Add(new Job(row));
            }
            return jobs;
        }
    }
}
