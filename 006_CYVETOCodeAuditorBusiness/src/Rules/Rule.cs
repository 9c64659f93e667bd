/*
 * Base of every rule type. It wraps one row of the shared dataset's Rule table: the descriptive
 * members of IRule read and write that row, while the last-run figures live on the object only.
 * A file target is checked when its path passes the rule's file filter and no exception of the
 * rule applies to it; exceptions on the file name are tested before the file is read, exceptions
 * on the content afterwards. An exception applies when whether its pattern matches equals its
 * ShouldExist flag. Subclasses do the check itself.
 */
using System;
using CYVETO.CodeAuditor.Business.Objects;
using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business.Rules
{
    public abstract class Rule : BusinessObject, IRule
    {
        private CodeAuditorDataSet.RuleRow _ruleRow;
        private int _lastFileScanned;
        private int _lastTimeTaken;

        protected Rule(CodeAuditorDataSet.RuleRow underlyingRow)
        {
            ArgumentAssert.IsNotNull(underlyingRow, "underlyingRow");
            _ruleRow = underlyingRow;
        }

        /// <summary>
        /// The row that holds the rule's stored data.
        /// </summary>
        public CodeAuditorDataSet.RuleRow RuleRow
        {
            get { return _ruleRow; }
        }

        #region Descriptive data
        public virtual int RuleId
        {
            get { return RuleRow.RuleID; }
            set
            {
                RuleRow.RuleID = value;
                NotifyChanged("RuleId");
            }
        }

        public virtual string RuleName
        {
            get { return RuleRow.RuleName; }
            set
            {
                RuleRow.RuleName = value;
                NotifyChanged("RuleName");
            }
        }

        public virtual string RuleUrl
        {
            get { return RuleRow.RuleURL; }
            set
            {
                RuleRow.RuleURL = value;
                NotifyChanged("RuleUrl");
            }
        }

        public virtual string Notes
        {
            get { return RuleRow.RuleNote; }
            set
            {
                RuleRow.RuleNote = value;
                NotifyChanged("Notes");
            }
        }

        /// <summary>
        /// A list of file name filters separated by ';' or ',', e.g. "*.cs;-*.Designer.cs".
        /// </summary>
        public virtual string FileFilter
        {
            get { return RuleRow.FileFilter; }
            set
            {
                RuleRow.FileFilter = value;
                NotifyChanged("FileFilter", "FileFilters");
            }
        }

        public virtual string[] FileFilters
        {
            get { return FileFilter.Split(CommonCode.FilterSeperator, StringSplitOptions.RemoveEmptyEntries); }
            set { FileFilter = String.Join(";", value); }
        }

        /// <summary>
        /// An empty stored value counts as the first member, All.
        /// </summary>
        public virtual ProjectType ProjectType
        {
            get { return RuleRow.IsProjectTypeNull() ? 0 : (ProjectType)RuleRow.ProjectType; }
            set
            {
                RuleRow.ProjectType = (short)value;
                NotifyChanged("ProjectType");
            }
        }

        public virtual ProjectLanguage ProjectLanguage
        {
            get { return RuleRow.IsProjectLanguageNull() ? 0 : (ProjectLanguage)RuleRow.ProjectLanguage; }
            set
            {
                RuleRow.ProjectLanguage = (short)value;
                NotifyChanged("ProjectLanguage");
            }
        }

        public virtual ProjectVersion ProjectVersion
        {
            get { return RuleRow.IsProjectVersionNull() ? 0 : (ProjectVersion)RuleRow.ProjectVersion; }
            set
            {
                RuleRow.ProjectVersion = (short)value;
                NotifyChanged("ProjectVersion");
            }
        }

        public virtual DateTime DateCreated
        {
            get { return RuleRow.DateCreated; }
            set { RuleRow.DateCreated = value; }
        }

        public virtual DateTime DateUpdated
        {
            get { return RuleRow.DateUpdated; }
            set { RuleRow.DateUpdated = value; }
        }

        public virtual string EmpCreated
        {
            get { return RuleRow.EmpCreated; }
            set { RuleRow.EmpCreated = value; }
        }

        public virtual string EmpUpdated
        {
            get { return RuleRow.EmpUpdated; }
            set { RuleRow.EmpUpdated = value; }
        }

        /// <summary>
        /// The rule's exceptions, read from the dataset on every call.
        /// </summary>
        public virtual RuleException[] Exceptions
        {
            get { return RuleException.GetRuleExceptionList(RuleRow); }
        }

        [Obsolete("Use IDataErrorInfo")]
        public virtual bool IsValid
        {
            get { return Error.Length == 0; }
        }
        #endregion

        #region Statistics
        public virtual int LastFileScanned
        {
            get { return _lastFileScanned; }
            set { _lastFileScanned = value; }
        }

        public virtual int LastTimeTaken
        {
            get { return _lastTimeTaken; }
            set { _lastTimeTaken = value; }
        }

        /// <summary>
        /// Kept in the row, so the totals build up across runs; an empty value counts as 0.
        /// </summary>
        public virtual int TotalFileScanned
        {
            get { return RuleRow.IsTotalFileScannedNull() ? 0 : RuleRow.TotalFileScanned; }
            set { RuleRow.TotalFileScanned = value; }
        }

        public virtual int TotalTimeTaken
        {
            get { return RuleRow.IsTotalTimeTakenNull() ? 0 : RuleRow.TotalTimeTaken; }
            set { RuleRow.TotalTimeTaken = value; }
        }
        #endregion

        #region Checking
        /// <summary>
        /// Comments and ignore-line markers of the target's language can hide a match.
        /// </summary>
        public virtual IgnoreSetTypes SupportedIgnoreSetTypes
        {
            get
            {
                return IgnoreSetTypes.IgnoreLine | IgnoreSetTypes.CSComment | IgnoreSetTypes.VBComment |
                    IgnoreSetTypes.HtmlComment | IgnoreSetTypes.SqlComment;
            }
        }

        public virtual bool CanCheckByName(ITarget t)
        {
            if (!CommonCode.CheckFilters(FileFilter, t.FilePath))
                return false;

            foreach (RuleException exception in Exceptions)
            {
                if (exception.SearchType == RegexSearchType.FileName &&
                    exception.SearchRegex.IsMatch(t.FilePath) == exception.ShouldExist)
                    return false;
            }
            return true;
        }

        public virtual bool CanCheckByContent(ITarget t)
        {
            foreach (RuleException exception in Exceptions)
            {
                if (exception.SearchType == RegexSearchType.FileContent &&
                    exception.SearchRegex.IsMatch(t.TextContent) == exception.ShouldExist)
                    return false;
            }
            return true;
        }

        public abstract void Check(ITarget primaryTarget, TargetCollection targets, RuleResult result);
        #endregion

        /// <summary>
        /// The rule's name, as shown in lists.
        /// </summary>
        public override string ToString()
        {
            return RuleName;
        }
    }
}
