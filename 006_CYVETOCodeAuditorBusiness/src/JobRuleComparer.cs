/*
 * Orders job rules by rule name, either with the current culture's rules or by character code.
 */
using System;
using System.Collections.Generic;

namespace CYVETO.CodeAuditor.Business
{
    public class JobRuleComparer : IComparer<JobRule>
    {
        /// <summary>Compares rule names with the current culture</summary>
        public static readonly JobRuleComparer CurrentCulture = new JobRuleComparer(StringComparer.CurrentCulture);

        /// <summary>Compares rule names by character code</summary>
        public static readonly JobRuleComparer Ordinal = new JobRuleComparer(StringComparer.Ordinal);

        private StringComparer _nameComparer;

        private JobRuleComparer(StringComparer nameComparer)
        {
            _nameComparer = nameComparer;
        }

        public int Compare(JobRule x, JobRule y)
        {
            return _nameComparer.Compare(x.RuleName, y.RuleName);
        }
    }
}
