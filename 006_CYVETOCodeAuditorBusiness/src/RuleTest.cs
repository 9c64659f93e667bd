/*
 * Wraps a RuleTestRow of the application's shared data set so that a rule's test cases can be
 * listed, created, edited and deleted. Every property reads or writes the row directly, so edits
 * show in the shared data set at once with no separate save step here. GetRuleTestList wraps the
 * rows that already exist. CreateNew adds a row with default values and a new ID.
 */
using System;
using CYVETO.CodeAuditor.Business.Rules;
using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business
{
    public class RuleTest
    {
        private CodeAuditorDataSet.RuleTestRow m_row;

        /// <summary>
        /// An instance built this way has no row, so the row-backed properties and Delete throw
        /// NullReferenceException. Only GetRuleTestDataTable, which uses no instance state, works
        /// on it.
        /// </summary>
        public RuleTest()
        {   
        }

        private RuleTest(CodeAuditorDataSet.RuleTestRow row)
        {
            m_row = row;
        }

        public CodeAuditorDataSet.RuleTestRow[] GetRuleTestDataTable(Rule rule)
        {
            // Get the RuleTest corresponding to this rule
            return rule.RuleRow.GetRuleTestRows();
        }
        public static RuleTest[] GetRuleTestList(CodeAuditorDataSet.RuleRow rule)
        {
            CodeAuditorDataSet.RuleTestRow[] rows = rule.GetRuleTestRows();
            RuleTest[] result = new RuleTest[rows.Length];
            for (int index = 0; index < result.Length; index++)
            {
                result[index] = new RuleTest(rows[index]);
            }
            return result;
        }

        public static RuleTest CreateNew(Rule rule)
        {
            CodeAuditorDataSet.RuleTestDataTable ruleTestTable = CodeAuditorApplication.Instance.CodeAuditorDst.RuleTest;
            CodeAuditorDataSet.RuleTestRow row = ruleTestTable.NewRuleTestRow();

            // The new ID is one more than the largest existing ID. For IDs 3, 7 and 5, newID goes
            // 4, then 8, and stays 8. An empty table leaves newID at 0.
            int newID = 0;
            foreach (CodeAuditorDataSet.RuleTestRow element in ruleTestTable.Rows)
            {
                if (element.RowState == System.Data.DataRowState.Deleted)
                {
                    continue;
                }
                if (newID == 0 || newID <= element.RuleTestID)
                {
                    newID = element.RuleTestID + 1;
                }
            }
            row.RuleTestID = newID;
            row.RuleID = rule.RuleId;
            row.TestCase = "";
            row.TestCaseName = "New";
            row.ShouldPass = true;
            row.DateCreated = row.DateUpdated = DateTime.Now;
            // The audit fields are stamped as "user/machine" with the same creation and update
            // time.
            row.EmpCreated = row.EmpUpdated = Environment.UserName + "/" + Environment.MachineName;

            // The row joins the in-memory table only, and the wrapper returned shares it.
            ruleTestTable.AddRuleTestRow(row);

            return new RuleTest(row);
        }

        public int RuleTestID
        {
            get { return m_row.RuleTestID; }
            set { m_row.RuleTestID = value; }
        }

        public bool Enabled
        {
            get { return m_row.Enabled; }
            set { m_row.Enabled = value; }
        }

        public string TestCaseName
        {
            get { return m_row.TestCaseName; }
            set { m_row.TestCaseName = value; }
        }

        public string TestCase
        {
            get { return m_row.TestCase; }
            set { m_row.TestCase = value; }
        }

        public bool ShouldPass
        {
            get { return m_row.ShouldPass; }
            set { m_row.ShouldPass = value; }
        }

        public string EmpUpdated
        {
            get { return m_row.EmpUpdated; }
            set { m_row.EmpUpdated = value; }
        }

        public void Delete()
        {
            // DataRow.Delete marks the row as deleted, or removes it outright if it was added and
            // never accepted.
            m_row.Delete();
        }
    }
}
