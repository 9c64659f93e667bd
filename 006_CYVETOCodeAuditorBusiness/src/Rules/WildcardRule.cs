/*
 * Turns a wildcard search string into a regular expression so the inherited regex checks and
 * replacements run on it.
 */
using System;
using System.Text.RegularExpressions;

using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business.Rules
{
    public class WildcardRule : RegexRule
    {
        internal WildcardRule(CodeAuditorDataSet.RuleRow underlyingRow)
            : base(underlyingRow)
        {
        }

        public static String FormatRegexPattern(String wildcardPattern)
        {
            //regular expression characters are: [ \ ^ $ { } ( ) | * + ? .
            String result = wildcardPattern;
            // Escapes metacharacters first, then widens whitespace to \s+ because the x option
            // would otherwise ignore it, then * becomes .* and ? one any-character; "foo *bar?"
            // becomes (?isx-mn:foo\s+.*bar.), where s lets .* span lines.
            result = Regex.Replace(result, @"[\[\]\^$\\+{}()|.#]", @"\$0");
            //setup space to be more flexible
            result = Regex.Replace(result, @"\s+", @"\s+");
            //setup the wildcard matching to wildcard regex syntax
            result = Regex.Replace(result, @"\*", @".*");
            result = Regex.Replace(result, @"\?", @".");
            //setup the instructions for how to interpret the rule when it is a regex
            result = String.Format(@"(?isx-mn:{0})", result);
            return result;
        }

        /// <summary>
        /// Overrides the inherited pattern so SearchRegex compiles the converted wildcard instead
        /// of the raw string.
        /// </summary>
        protected override String SearchRegexPattern
        {
            get
            {
                return FormatRegexPattern(SearchString);
            }
        }
    }
}
