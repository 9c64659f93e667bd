/*
 * Filters targets by a regular expression matched anywhere in each FilePath, returning a new
 * collection that shares the same target objects.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CYVETO.CodeAuditor.Business.Targets
{
    public class TargetCollection : List<ITarget>
    {
        public TargetCollection GetByRegex(String filterPattern)
        {
            TargetCollection otherTargets = new TargetCollection();
            // Targets without an absolute URI are tested against an empty path.
            Regex regex = new Regex(filterPattern, RegexOptions.ExplicitCapture);
            foreach (ITarget target in this)
            {
                if (regex.IsMatch(target.FilePath))
                {
                    otherTargets.Add(target); //Filter.
                }
            }
            return otherTargets;
        }

    }
}
