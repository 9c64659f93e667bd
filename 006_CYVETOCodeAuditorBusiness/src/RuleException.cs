/*
 * Wraps one row of the shared dataset's RuleException table so a rule's exceptions can be read,
 * created, edited and deleted through typed properties. Every property reads or writes the row
 * directly, so changes stay in the in-memory dataset until that dataset is saved.
 * GetRuleExceptionList wraps the child rows of a rule, and CreateNew adds a fresh row with
 * defaults. The search pattern is compiled lazily into a cached Regex, and the cache is discarded
 * whenever the pattern changes.
 */
using System;
using System.Text.RegularExpressions;
using CYVETO.CodeAuditor.Business.Rules;

namespace CYVETO.CodeAuditor.Business
{
	/// <summary>Represents a special exception to a rule on specific criteria</summary>
    public class RuleException
    {
        /// <summary>
        /// All state except the compiled pattern lives in this row, so two wrappers over the same
        /// row see each other's edits.
        /// </summary>
        private CodeAuditorDataSet.RuleExceptionRow _row;
        /// <summary>
        /// Cache for SearchRegex; null means the pattern must be compiled again on the next read.
        /// </summary>
        private Regex _searchRegex = null;

        /// <summary>Retrieves the list of exceptions on this rule</summary>
        /// <param name="rule">The rule to grab exceptions for</param>
        /// <returns>An array of exceptions</returns>
        public static RuleException[] GetRuleExceptionList(CodeAuditorDataSet.RuleRow rule)
        {
            RuleException[] result;
            // The child rows come from the rule's data relation, so the result holds one wrapper
            // per exception row and is empty when the rule has none.
            CodeAuditorDataSet.RuleExceptionRow[] rows = rule.GetRuleExceptionRows();
            result = new RuleException[rows.Length];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = new RuleException(rows[i]);
            }
            return result;
        }
        /// <summary>Creates a new exception</summary>
        /// <param name="rule">The parent of this exception</param>
        /// <returns>A newly created exception</returns>
        public static RuleException CreateNew(Rule rule)
        {
            RuleException reValue;
            CodeAuditorDataSet.RuleExceptionDataTable dt = CodeAuditorApplication.Instance.CodeAuditorDst.RuleException;
            CodeAuditorDataSet.RuleExceptionRow row = dt.NewRuleExceptionRow();

            // Picks one above the highest ID in the table, or 0 when the table is empty; for IDs
            // 3, 7 and 5 the loop yields 4, then 8, and keeps 8.
            int NextID = 0;
            foreach (CodeAuditorDataSet.RuleExceptionRow ruleitem in dt.Rows)
            {
                int itemID = ruleitem.RowState == System.Data.DataRowState.Deleted
                    ? (int)ruleitem[dt.RuleExceptionIDColumn, System.Data.DataRowVersion.Original]
                    : ruleitem.RuleExceptionID;
                if ((NextID == 0) || (NextID <= itemID))
                {
                    NextID = itemID + 1;
                }
            }
            row.RuleExceptionID = NextID;
            row.RuleID = rule.RuleId;
            // A new exception searches file content and starts with an empty pattern and name.
            row.SearchIn = 0;
            row.SearchString = string.Empty;
            row.ExceptionName = string.Empty;
            row.DateCreated = row.DateUpdated = System.DateTime.Now;
            // Records the creator as the user name and the machine name joined by a slash.
            row.EmpCreated = row.EmpUpdated = System.Environment.UserName + "/" + System.Environment.MachineName;
            dt.AddRuleExceptionRow(row);
            reValue = new RuleException(row);
            

            return reValue;
        }
        private RuleException(CodeAuditorDataSet.RuleExceptionRow row)
        {
            _row = row;
        }

        /// <summary>Gets or sets the unique ID for this exception</summary>
        public int ExceptionId
        {
            get { return _row.RuleExceptionID; }
            set { _row.RuleExceptionID = value; }
        }

        /// <summary>Gets or sets the name of the Exception Rule</summary>
        public string ExceptionName
        {
            get { return _row.ExceptionName; }
            set { _row.ExceptionName = value; }
        }

        /// <summary>Gets or sets the search criteria for this exception</summary>
        /// <remarks>Expects a valid Regular Expression</remarks>
        public string SearchString
        {
            get { return _row.SearchString; }
            set
            {
                _row.SearchString = value;
                // Clearing the cache makes the next SearchRegex read compile the new pattern
                // instead of returning the old one.
                _searchRegex = null;
            }
        }

        /// <summary>Gets the compiled version of <see cref="SearchString"/></summary>
        public Regex SearchRegex
        {
            get
            {
                if (_searchRegex == null)
                {
                    // The pattern is compiled on first read, so an invalid pattern raises an
                    // ArgumentException here rather than when SearchString is set; ExplicitCapture
                    // means only named groups capture.
                    _searchRegex = new Regex(SearchString, RegexOptions.ExplicitCapture);
                }
                return _searchRegex;
            }
        }

        /// <summary>Determines whether the above criteria must exist</summary>
        public bool ShouldExist
        {
            get { return _row.ShouldExist; }
            set { _row.ShouldExist = value; }
        }

        /// <summary>Determines whether the above criteria is evaluated on file name or file content</summary>
        public int CanSearchIn
        {
            get { return _row.SearchIn; }
            set { _row.SearchIn = value; }
        }

        public RegexSearchType SearchType
        {
            get
            {
                if (CanSearchIn == 0)
                {
                    return RegexSearchType.FileContent;
                }
                else if (CanSearchIn == 2)
                {
                    return RegexSearchType.Folder;
                }
                else
                {
                    return RegexSearchType.FileName;
                }
                
            }
            set
            {
                // Stores 0, 1 or 2 for FileContent, FileName and Folder; any other enum value
                // leaves the stored value unchanged.
                switch (value)
                {
                    case RegexSearchType.FileContent:
                        CanSearchIn = 0;
                        break;
                    case RegexSearchType.FileName:
                        CanSearchIn = 1;
                        break;
                    case RegexSearchType.Folder:
                        CanSearchIn = 2;
                        break;

                }
            }
        }

        /// <summary>Marks the item for removal</summary>
        public void Delete()
        {
            // Only marks the row deleted in the dataset; the row leaves storage when the table is
            // next saved.
            this._row.Delete();
        }
    }
}
