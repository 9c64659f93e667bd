/*
 * Carries one pending regex replacement to a Replacing handler, which may cancel all replacements,
 * skip this one, or change the replacement template. The content snapshot and offset let the
 * replacement be placed in text already altered by earlier replacements.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;

using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business.Rules
{
    public class RegexReplaceEventArgs : CancelEventArgs
    {
        private RegexRule _rule;
        private ITarget _target;
        private Match _match;
        private String _replaceString;
        private int _offset;
        private String _replaceContent;
        private bool _isSkipped;

        public RegexReplaceEventArgs(RegexRule rule, ITarget target, Match match, int offset, String replaceContent)
        {
            _rule = rule;
            _target = target;
            _match = match;
            // Copied from the rule so a handler can change the template for this match alone.
            _replaceString = _rule.ReplaceString;
            _offset = offset;
            _replaceContent = replaceContent;
        }

        public RegexRule Rule
        {
            get { return _rule; }
        }

        public ITarget Target
        {
            get { return _target; }
        }

        public Match Match
        {
            get { return _match; }
        }

        public String ReplaceString
        {
            get { return _replaceString; }
            set { _replaceString = value; }
        }

        public int ReplaceContentOffset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public String ReplaceContent
        {
            get { return _replaceContent; }
            set { _replaceContent = value; }
        }

        public bool IsSkipped
        {
            get { return _isSkipped; }
            set { _isSkipped = value; }
        }

        /// <summary>
        /// Expands ${n} and ${name} tokens in ReplaceString from this match's groups: digits select
        /// a group by number, anything else by name, and a group that did not match gives an empty
        /// string. For example "&lt;${1}&gt;" with group 1 "ab" gives "&lt;ab&gt;"; a bare $1 stays
        /// literal text.
        /// </summary>
        public String GetReplaceValue()
        {
            Regex replacer;
            MatchEvaluator evaluator = null;
            try
            {
                replacer = new Regex(@"\${(?<name>.+?)}",
                    RegexOptions.Compiled);
                return replacer.Replace(this.ReplaceString,
                    evaluator ?? (evaluator = delegate(Match m)
                    {
                        String name = m.Groups["name"].Value;
                        int index;
                        if (Int32.TryParse(name, out index))
                            return this.Match.Groups[index].Value;
                        else
                            return this.Match.Groups[name].Value;
                    }));
            }
            catch (FormatException)
            {
                // On a FormatException the template is returned unexpanded.
                return ReplaceString;
            }
        }

        public String GetReplaceResult(out int startIndex, out int length)
        {
            String replaced = GetReplaceValue();
            // Match.Index is a position in the original text; adding the offset moves it into
            // ReplaceContent, so a match at 10, after earlier replacements grew the text by 2, is
            // replaced at 12.
            startIndex = Match.Index + ReplaceContentOffset;
            length = replaced.Length;
            StringBuilder stringBuilder = new StringBuilder(ReplaceContent);
            stringBuilder.Remove(startIndex, Match.Length);
            stringBuilder.Insert(startIndex, replaced);
            return stringBuilder.ToString();
        }
    }
}
