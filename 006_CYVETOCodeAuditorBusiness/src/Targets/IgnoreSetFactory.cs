/*
 * Builds an IgnoreSet of character ranges in a text that checks should skip, chosen by an
 * IgnoreSetTypes value. Each supported type selects a pattern from RegularExpression. Every match
 * of that pattern adds the span of its "ignore" named group as one range.
 */
using System;
using Regex = System.Text.RegularExpressions.Regex;
using Match = System.Text.RegularExpressions.Match;
using Group = System.Text.RegularExpressions.Group;
using System.Text.RegularExpressions;

namespace CYVETO.CodeAuditor.Business.Targets
{
    public static class IgnoreSetFactory
    {
        static IgnoreSetFactory()
        {
          
        }

        /// <summary>
        /// Ranges are start-inclusive and end-exclusive. An "ignore" group at index 10 with length
        /// 5 gives the range 10 to 15. Matches are taken left to right, so ranges are added in text
        /// order.
        /// </summary>
        private static IgnoreSet CreateByRegex(string regexString, string textContent)
        {
            IgnoreSet ignoreSet = new IgnoreSet();
            Regex regex = new Regex(regexString);
            for (Match match = regex.Match(textContent); match.Success; match = match.NextMatch())
            {
                // If a pattern has no "ignore" group, the group lookup yields an unsuccessful
                // group with index 0 and length 0, so an empty range at 0 is added.
                Group group = match.Groups["ignore"];
                Int32 fromIndex = group.Index;
                Int32 toIndex = group.Index + group.Length;
                ignoreSet.Add(new IgnoreRange(fromIndex, toIndex));
            }
            return ignoreSet;
        }

        public static IgnoreSet CreateByType(IgnoreSetTypes baseType, string textContent)
        {
            switch (baseType)
            {
                case IgnoreSetTypes.IgnoreFile:
                    return CreateByRegex(RegularExpression.IgnoreFile, textContent);
                case IgnoreSetTypes.IgnoreLine:
                    return CreateByRegex(RegularExpression.IgnoreLine, textContent);
                case IgnoreSetTypes.CSComment:
                    return CreateByRegex(RegularExpression.CSComment, textContent);
                case IgnoreSetTypes.VBComment:
                    return CreateByRegex(RegularExpression.VBComment, textContent);
                case IgnoreSetTypes.HtmlComment:
                    return CreateByRegex(RegularExpression.HtmlComment, textContent);
                case IgnoreSetTypes.SqlComment:
                    return CreateByRegex(RegularExpression.SqlComment, textContent);
                default:
                    // Any value without a pattern here, including future enum members, throws
                    // rather than returning an empty set.
                    throw new NotSupportedException(String.Format("IgnoreSetType {0} is not supported.", baseType));
            }
        }
    }
}
