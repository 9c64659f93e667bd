/*
 * Groups ignore ranges and answers whether a text position falls inside any of them.
 */
using System;
using System.Collections.Generic;

namespace CYVETO.CodeAuditor.Business.Targets
{
    public class IgnoreSet : List<IgnoreRange>
    {
        public Boolean Contains(int index)
        {
            // Linear scan that stops at the first containing range; an empty set gives false.
            IgnoreRange range = this.Find(delegate(IgnoreRange currentRange)
            {
                return currentRange.Contains(index);
            });
            return (range != null);
        }
    }
}
