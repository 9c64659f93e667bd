/*
 * Carries one finished rule check of a job run: which rule on which target, their positions in
 * the run, and the result.
 */
using System;

using CYVETO.CodeAuditor.Business.Rules;
using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business
{
    /// <summary>Arguments for the <see cref="Job.RuleProcessed"/> event</summary>
    public class RuleProcessedEventArgs : EventArgs
    {
        private int _ruleIndex;
        private int _ruleCount;
        private IRule _rule;
        private int _targetIndex;
        private int _targetCount;
        private ITarget _target;
        private RuleResult _result;

        /// <summary>Position of the rule among the run's rules</summary>
        public int RuleIndex
        {
            get { return _ruleIndex; }
            set { _ruleIndex = value; }
        }

        /// <summary>Number of rules in the run</summary>
        public int RuleCount
        {
            get { return _ruleCount; }
            set { _ruleCount = value; }
        }

        /// <summary>The rule that was checked</summary>
        public IRule Rule
        {
            get { return _rule; }
            set { _rule = value; }
        }

        /// <summary>Position of the target among the run's targets</summary>
        public int TargetIndex
        {
            get { return _targetIndex; }
            set { _targetIndex = value; }
        }

        /// <summary>Number of targets in the run</summary>
        public int TargetCount
        {
            get { return _targetCount; }
            set { _targetCount = value; }
        }

        /// <summary>The target the rule was checked on</summary>
        public ITarget Target
        {
            get { return _target; }
            set { _target = value; }
        }

        /// <summary>The outcome of the check</summary>
        public RuleResult Result
        {
            get { return _result; }
            set { _result = value; }
        }
    }
}
