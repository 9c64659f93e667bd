/*
 * Links a job to one rule through a JobRuleRow in the shared data set, paired with the Rule object
 * the application returns for that row's rule. Name, ID and audit fields are read from the Rule,
 * while only IsEnabled and Delete touch the link row. CreateNew adds an enabled link with the next
 * free ID, and GetJobRuleList wraps existing link rows.
 */
using System;
using System.Collections.Generic;
using CYVETO.CodeAuditor.Business.Rules;

namespace CYVETO.CodeAuditor.Business
{
    public class JobRule
    {
        #region Member Variables

        /// <summary>
        /// m_rJobRule is the linked rule, and m_jobRule is the link row that carries this job's
        /// settings.
        /// </summary>
        protected Rule m_rJobRule;
        protected CodeAuditorDataSet.JobRuleRow m_jobRule;

        #endregion
        #region Construction

        private JobRule(CodeAuditorDataSet.JobRuleRow row)
        {
            m_jobRule = row;
            // The Rule object comes from the application for the row's parent rule row, so it is
            // resolved when the link is wrapped.
            m_rJobRule = CodeAuditorApplication.Instance.GetRule(row.RuleRow);
        }

        public static JobRule CreateNew(Job job, Rule rule)
        {
            CodeAuditorDataSet.JobRuleDataTable ruleTable = CodeAuditorApplication.Instance.CodeAuditorDst.JobRule;
            CodeAuditorDataSet.JobRuleRow row = ruleTable.NewJobRuleRow();

            // Same ID scheme as rule tests. For IDs 2 and 9 the new ID is 10, and an empty table
            // gives 0.
            int newID = 0;
            foreach (CodeAuditorDataSet.JobRuleRow element in ruleTable.Rows)
            {
                int elementID = element.RowState == System.Data.DataRowState.Deleted
                    ? (int)element[ruleTable.JobRuleIDColumn, System.Data.DataRowVersion.Original]
                    : element.JobRuleID;
                if (newID == 0 || newID <= elementID)
                {
                    newID = elementID + 1;
                }
            }
            row.JobRuleID = newID;
            row.JobID = job.JobId;
            row.RuleID = rule.RuleId;
            row.IsEnabled = true;
            row.JobRuleNote = String.Empty;
            row.DateCreated = row.DateUpdated = DateTime.Now;
            row.EmpCreated = row.EmpUpdated = Environment.UserName + "/" + Environment.MachineName;

            ruleTable.AddJobRuleRow(row);

            return new JobRule(row);
        }

        public static List<JobRule> GetJobRuleList(CodeAuditorDataSet.JobRuleRow[] rows)
        {
            ArgumentAssert.IsNotNull(rows, "rows");

            // One JobRule per row, in the order of the array.
            List<JobRule> result = new List<JobRule>(rows.Length);

            foreach (var row in rows)
            {
                result.Add(new JobRule(row));
            }

            return result; 
        }

        #endregion
        #region Public Methods and Properties

        public string RuleName
        {
            get { return m_rJobRule.RuleName; }
        }

        public int RuleId
        {
            get
            {
                return m_rJobRule.RuleId;
            }
        }

        // rule created and updated by
        public string EmpCreated
        {
            get { return m_rJobRule.EmpCreated; }
        }

        public string EmpUpdated
        {
            get { return m_rJobRule.EmpUpdated; }
        }


        public bool IsEnabled
        {
            // Enabling or disabling writes to the link row only, so the rule itself and other jobs
            // using it are unaffected.
            get { return m_jobRule.IsEnabled; }
            set { m_jobRule.IsEnabled = value; }
        }

        public Rule RuleData
        {
            get
            {
                return m_rJobRule;
            }
        }

        public void Delete()
        {
            // Only the link row is deleted, and the rule row stays.
            m_jobRule.Delete();
        }

        #endregion
    }
}
