/*
 * Checks a target against a regular expression stored in a rule row, and for banned content can
 * rewrite each match. Check picks the text to search from the search type, then either records
 * match positions or, when replacement applies, asks Replacing handlers about each match and
 * writes the rewritten text back through the target. Folder targets are checked by matching the
 * paths of their direct children instead. The compiled regex is cached and dropped whenever
 * SearchString changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business.Rules
{
    public class RegexRule : Rule
    {
        private Regex _searchRegex;

        public RegexRule(CodeAuditorDataSet.RuleRow underlyingRow) : base(underlyingRow)
        {
        }

        #region Search
        public virtual bool ShouldExist
        {
            get { return RuleRow.ShouldExist; }
            set
            {
                RuleRow.ShouldExist = value;
                NotifyChanged("ShouldExist");
            }
        }

        public virtual RegexSearchType SearchType
        {
            get
            {
                // The stored number must be one of the three current search types; any other value
                // throws.
                switch (RuleRow.CheckWhat)
                {
                    case (int)RegexSearchType.FileContent:
                        return RegexSearchType.FileContent;
                    case (int)RegexSearchType.FileName:
                        return RegexSearchType.FileName;
                    case (int)RegexSearchType.Folder:
                        return RegexSearchType.Folder;
                    default:
                        throw new NotSupportedException(String.Format("Obsolete search type '{0}' is not supported.",
                            RuleRow.CheckWhat));
                }
            }
            set
            {
                RuleRow.CheckWhat = (short)value;
                NotifyChanged("SearchType");
            }
        }

        public virtual String SearchString
        {
            get { return RuleRow.SearchString; }
            set
            {
                RuleRow.SearchString = value;
                // Drops the cached regex so the next SearchRegex call compiles the new pattern.
                SearchRegex = null;
                NotifyChanged("SearchString", "SearchRegex");
            }
        }

        protected virtual String SearchRegexPattern
        {
            // Wraps the pattern in inline options: single-line, ignore case, ignore pattern
            // whitespace and multi-line on, explicit capture off. Because of x, literal spaces and
            // # in SearchString are not matched as written and need escaping or \s.
            get { return String.Format(@"(?sixm-n:{0})", SearchString); }
        }

        public virtual Regex SearchRegex
        {
            get
            {
                if (_searchRegex == null)
                    _searchRegex = new Regex(SearchRegexPattern);
                return _searchRegex;
            }
            protected set { _searchRegex = value; }
        }
        #endregion

        #region Replace
        public virtual String ReplaceString
        {
            get { return RuleRow.ReplaceString; }
            set
            {
                RuleRow.ReplaceString = value;
                NotifyChanged("ReplaceString");
            }
        }

        public virtual bool ShouldReplace
        {
            // The stored flag counts only for FileContent searches; for name and folder searches
            // this is always false.
            get { return RuleRow.ShouldReplace && (SearchType == RegexSearchType.FileContent); }
            set
            {
                RuleRow.ShouldReplace = value;
                NotifyChanged("ShouldReplace");
            }
        }

        public event EventHandler<RegexReplaceEventArgs> Replacing;

        protected virtual void OnReplacing(RegexReplaceEventArgs e)
        {
            // With no handler attached the replacement is cancelled, so CheckReplace stops and
            // writes nothing.
            if (Replacing != null)
                Replacing(this, e);
            else
                e.Cancel = true;
        }
        #endregion

        protected virtual int GetIndex(Match match)
        {
            // A group named Result, when the pattern has one and it matched, reports a position
            // inside the match, such as the start of a word after a prefix; otherwise the whole
            // match start is used.
            Group group = match.Groups["Result"];
            if (group != null && group.Success)
                return group.Index;
            else
                return match.Index;
        }

        public override void Check(ITarget primaryTarget, TargetCollection targets, RuleResult result)
        {
            String searchContent;

            switch (this.SearchType)
            {
                case RegexSearchType.FileContent:
                    searchContent = primaryTarget.TextContent;
                    break;
                case RegexSearchType.FileName:
                    searchContent = primaryTarget.FileUri.LocalPath;
                    break;
                case RegexSearchType.Folder:
                    searchContent = primaryTarget.FolderPath;
                    break;

                default:
                    throw new NotSupportedException(String.Format("RegexSearchType {0} is not supported.", SearchType));
            }

            if (primaryTarget.TargetType != TargetType.Folder)
            {
                bool found;

                // Rewriting runs only for a writable target whose rule forbids the match;
                // otherwise matches are only recorded.
                if (ShouldReplace && !primaryTarget.IsReadOnly && !ShouldExist)
                    found = CheckReplace(primaryTarget, result, searchContent);
                else
                    found = CheckMatch(primaryTarget, result, searchContent);

                //This variable represents the case that the regular expression does match (so we see where there
                //is a match, there shouldn't be one if it's a banned word for example)

                if (found == this.ShouldExist)
                    result.ResultCode = RuleResultCode.Passed;
                else
                    result.ResultCode = RuleResultCode.Failed;
            }
            else
            {
                // Lists only direct children, subfolders with a trailing separator and then files,
                // and tests each full path against the regex.
                List<String> list = new List<string>();
                foreach (String subFolder in Directory.GetDirectories(primaryTarget.FolderPath))
                    list.Add(subFolder + System.IO.Path.DirectorySeparatorChar);
                foreach (String file in Directory.GetFiles(primaryTarget.FolderPath))
                    list.Add(file);
                StringBuilder notes = new StringBuilder();
                int count = 0;
                foreach (String matchingObjectPath in list)
                {
                    if (SearchRegex.IsMatch(matchingObjectPath))
                    {
                        count++;
                        if (ShouldExist)
                        {
                            // For a required item one match is enough, so the scan stops with
                            // count at 1.
                            break;
                        }
                        notes.AppendLine("File \"" + System.IO.Path.GetFileName(matchingObjectPath) + "\" should not exist.");
                    }
                }
                // Outcomes: required and found passes; banned and none found passes; banned and
                // found fails listing each match; required and none found (count 0) falls through
                // to the missing-file failure.
                if (ShouldExist && count == 1)
                {
                    result.ResultCode = RuleResultCode.Passed;
                    return;
                }
                if (!ShouldExist && count == 0)
                {
                    result.ResultCode = RuleResultCode.Passed;
                    return;
                }
                if (!this.ShouldExist && count > 0)
                {
                    result.Notes = notes.ToString();
                    result.ResultCode = RuleResultCode.Failed;
                    return;
                }
                notes.AppendLine("A required file doesn't exist.");
                result.Notes = notes.ToString();
                result.ResultCode = RuleResultCode.Failed;
            }
        }

        protected virtual bool CheckMatch(ITarget target, RuleResult result, String searchContent)
        {
            bool found = false;
            // Scans the content as loaded, recording the position of each match, or of its Result
            // group, as a line object.
            for (Match match = SearchRegex.Match(searchContent); match.Success; match = match.NextMatch())
            {
                int index = this.GetIndex(match);
                result.LineNumbers.Add(new LineObject(index));
                found = true;
            }

            return found;
        }

        protected virtual bool CheckReplace(ITarget target, RuleResult result, String searchContent)
        {
            bool found = false;
            bool replaced = false;
            int offset = 0;
            // Matches are enumerated over the original text while edits go into this copy, so
            // replaced text is never matched again.
            StringBuilder replacedContent = new StringBuilder(searchContent);
            for (Match match = SearchRegex.Match(searchContent); match.Success; match = match.NextMatch())
            {
                // offset is the total length change from earlier replacements, and replaceIndex
                // reduces to match.Index + offset; a first match at 5 of length 3 replaced by 5
                // characters makes offset 2, so a later match at 20 is replaced at 22.
                int index = this.GetIndex(match) + offset;
                int replaceIndex = index + match.Index - GetIndex(match);

                result.LineNumbers.Add(new LineObject(index));
                found = true;
                RegexReplaceEventArgs args = new RegexReplaceEventArgs(this, target, match,
                    offset, replacedContent.ToString());
                // The args get a fresh snapshot of the partly rewritten text and the current
                // offset.
                OnReplacing(args);

                if (!args.Cancel)
                {
                    // Do not replace if the replacement is skipped
                    if (!args.IsSkipped)
                    {
                        // Skipped matches never reach here, so their text and the offset stay as
                        // they are.
                        String replaceValue = args.GetReplaceValue();
                        replacedContent.Remove(replaceIndex, match.Length);
                        replacedContent.Insert(replaceIndex, replaceValue);
                        replaced = true;
                        offset += replaceValue.Length - match.Length;

                        LineObject obj = new LineObject(replaceIndex);
                        result.ReplaceLineNumbers.Add(obj);
                    }
                }
                else
                {
                    // Abort all replacements
                    replaced = false;
                    // Cancel discards every replacement made so far, including accepted ones,
                    // because replaced is reset before leaving.
                    break;
                }
            }

            // Goes through the TextContent setter, which saves the file and may create its backup
            // first.
            if (replaced)
                target.TextContent = replacedContent.ToString();

            // Returns whether anything matched, not whether it was replaced, so a banned match
            // still fails the rule after being rewritten.
            return found;
        }
    }
}
