/*
 * Tallies, for each rule in a job, how many of the job's targets match that rule's file filter,
 * and reports each tally through the RuleCounted event. Start first groups rules by filter string
 * and then fetches the targets once. It scans the targets once per distinct filter and raises one
 * event per rule in that group. The shared CancelEventArgs is checked between steps, and the run
 * returns early once it is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Targets;
using CYVETO.CodeAuditor.Business.Rules;

namespace CYVETO.CodeAuditor.WindowsUI
{
    /// <summary>
    /// Pairs one rule with the number of targets its file filter matched; one instance is raised
    /// per rule.
    /// </summary>
    public class RuleCountedEventArgs : EventArgs
    {
        #region Attributes.

        private Rule _rule;
        private int _count;

        #endregion

        #region Constructor.

        public RuleCountedEventArgs(Rule r, int count)
        {
            Rule = r;
            Count = count;
        }

        #endregion

        #region Properties.
        public Rule Rule
        {
            get { return _rule; }
            set { _rule = value; }
        }

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }
        #endregion
    }

    public class TargetCounter
    {
        #region Events.
        public event EventHandler<RuleCountedEventArgs> RuleCounted;
        protected virtual void OnRuleCounted(RuleCountedEventArgs e)
        {
            // With no handler attached, the counts are computed but go nowhere.
            if (RuleCounted != null)
                RuleCounted(this, e);
        }
        #endregion

        /// <summary>
        /// refreshes the Count for each Rule in the Job.
        /// </summary>
        /// <param name="j"></param>
        public void Start(Job j, CancelEventArgs e)
        {
            // Any exception thrown below ends Start with no further events and is passed on to
            // the caller.
            try
            {
                // Create a dictionary to store
                //file filters (keys) and the rules to count them for (values)
                Dictionary<string, List<Rule>> filters = new Dictionary<string, List<Rule>>();

                // Rules with the same filter string share one list, so three rules on "*.cs" and
                // one on "*.vb" give two keys and two scans of the targets.
                foreach (JobRule jobRule in j.JobRules)
                {
                    if (e.Cancel)
                        return;

                    string filter = jobRule.RuleData.FileFilter;
                    List<Rule> rulesToUpdate;

                    if (!filters.TryGetValue(filter, out rulesToUpdate))
                    {
                        rulesToUpdate = new List<Rule>();
                        filters.Add(filter, rulesToUpdate);
                    }

                    rulesToUpdate.Add(jobRule.RuleData);
                }

                // Targets are fetched once, after grouping, and reused for every filter; the same
                // cancel args are passed so the fetch can also be stopped.
                List<ITarget> targets = j.GetTargets(e);

                if (e.Cancel)
                    return;

                int count;
                Target targetFile;
                List<Rule> rules;

                //Count number of targets with associated filteres
                foreach (string key in filters.Keys)
                {
                    // Reset for each filter, since the count belongs to one key only.
                    count = 0;

                    foreach (ITarget target in targets)
                    {
                        if (e.Cancel)
                            return;

						targetFile = (Target) target;
                        // The key is the raw filter string, so filters that differ only in
                        // spelling or case are counted as separate groups.
                        if (CommonCode.CheckFilters(key, targetFile.FilePath))
                            count++;
                    }

                    rules = filters[key];

                    //Update Rule Count for each key
                    foreach (Rule rule in rules)
                    {
                        if (e.Cancel)
                            return;

                        // Every rule in the group receives the same count, for example 12 for all
                        // three "*.cs" rules.
                        OnRuleCounted(new RuleCountedEventArgs(rule, count));
                    }
                }
            }
            catch { throw; }
        }
    }
}
