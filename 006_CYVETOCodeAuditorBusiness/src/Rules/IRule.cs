/*
 * Defines what every rule type provides. CanCheckByName and CanCheckByContent decide whether a
 * file target is eligible, and Check then examines the primary target with the surrounding
 * TargetCollection and writes its findings into the given RuleResult. SupportedIgnoreSetTypes is
 * an IgnoreSetTypes flag set that can be compared with a target's own supported set. The remaining
 * members hold descriptive data and integer scan statistics, and IsValid is marked obsolete in
 * favour of IDataErrorInfo.
 */
using System;
using System.ComponentModel;
using CYVETO.CodeAuditor.Data;
using CYVETO.CodeAuditor.Business.Objects;
using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business.Rules
{
    /// <summary>
    /// Signature for notifications that pair a rule with the target it has just checked.
    /// </summary>
    public delegate void CheckedEventHandler(IRule rule, ITarget target);

    #region Interface

    /// <summary>
    /// A rule that checks targets.
    /// </summary>
	public interface IRule 
    {
        /// <summary>
        /// Returns true if the rule can check the target by its name.
        /// </summary>
        /// <param name="t">A target that represents a file.</param>
        bool CanCheckByName(ITarget t);

        /// <summary>
        /// Returns true if the rule can check the target by its content.
        /// </summary>
        /// <param name="t">A target that represents a file.</param>
        bool CanCheckByContent(ITarget t);

        /// <summary>
        /// Executes the rule against the target.
        /// </summary>
        /// <param name="primaryTarget">The file to check.</param>
        /// <param name="targets">A collection that contains the file and other files in the folders together with the targets enumerator.</param>
        /// <param name="result">The object that contains the results of the check.</param>
        void Check(ITarget primaryTarget, TargetCollection targets, RuleResult result);

        /// <summary>
        /// Returns the supported IgnoreSetTypes for this rule.
        /// </summary>
		IgnoreSetTypes SupportedIgnoreSetTypes { get; }

        /// <summary>
        /// Gets or sets the unique rule ID.
        /// </summary>
        int RuleId { get; set; }

        /// <summary>
        /// Gets or sets the name of the rule.
        /// </summary>
        string RuleName { get; set; }

        /// <summary>
        /// Gets or sets the rule url.
        /// </summary>
        string RuleUrl { get; set; }

        /// <summary>
        /// Gets or sets the rule notes.
        /// </summary>
        string Notes { get; set; }

        /// <summary>
        /// Gets or sets the file filter.
        /// </summary>
        string FileFilter { get; set; }

        /// <summary>
        /// Gets or sets the file filters.
        /// </summary>
        string[] FileFilters { get; set; }

        /// <summary>
        /// Gets or sets the date the rule was created.
        /// </summary>
        DateTime DateCreated { get; set; }

        /// <summary>
        /// Gets or sets the date the rule was updated.
        /// </summary>
        DateTime DateUpdated { get; set; }

        /// <summary>
        /// Gets or sets the employee who created the rule.
        /// </summary>
        string EmpCreated { get; set; }

        /// <summary>
        /// Gets or sets the employee who updated this rule.
        /// </summary>
        string EmpUpdated { get; set; }

        /// <summary>
        /// Returns true of the rule is valid; otherwise false.
        /// </summary>
        [Obsolete("Use IDataErrorInfo")]
        bool IsValid { get; }

        /// <summary>
        /// Gets or sets the last file scanned.
        /// </summary>
        int LastFileScanned { get; set; }

        /// <summary>
        /// Gets or sets last time taken.
        /// </summary>
        int LastTimeTaken { get; set; }

        /// <summary>
        /// Gets or sets the total file scanned.
        /// </summary>
        int TotalFileScanned { get; set; }

        /// <summary>
        /// Gets or sets the total time taken.
        /// </summary>
        int TotalTimeTaken { get; set;}
    }
    
    #endregion
}
