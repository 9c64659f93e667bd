/*
 * Provides a base fixture that reloads the custom rules database before each test and checks
 * pattern rules against the sample cases stored with each rule. Subclasses pick a rule type;
 * GetRules filters the loaded rules by it, and TestRegexRules runs every sample through each
 * rule's regex, gathering all failing rules into one message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.CodeDom.Compiler;
using NUnit.Framework;

using CYVETO.CodeAuditor.Common;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Rules;

namespace CYVETO.CodeAuditor.Business.Rules.UnitTests
{
    public class RuleTests
    {
        [SetUp]
        public virtual void Initialize()
        {
            CodeAuditorApplication.Instance.ReloadDatabase(CodeAuditorConfiguration.Instance.CustomDbPath);
        }

        #region Protected helper methods

        protected virtual List<Rule> GetRules(RuleType t)
        {
            Rule[] rules = CodeAuditorApplication.Instance.GetRules();
            List<Rule> l = new List<Rule>();

            foreach (Rule r in rules)
            {
                // Compares the stored integer type with the enum value; no rule of that type gives
                // an empty list and zero test cases.
                if (r.RuleRow.RuleType == (int)t)
                    l.Add(r);
            }

            return l;
        }

        public virtual void TestRegexRules(RuleType t)
        {
            List<Rule> l = GetRules(t);
            int n = TestRegexRules(l);

            Console.WriteLine(string.Format("{0} test cases passed for rule type {1}.", n, t));
        }

        /// <summary>
        /// Rules that are not RegexRule are skipped and not counted. Any failure makes Assert.Fail
        /// throw before the count is returned.
        /// </summary>
        protected virtual int TestRegexRules(List<Rule> rules)
        {
            StringBuilder sb = new StringBuilder();
            int testCases = 0;

            foreach (Rule r in rules)
            {
                if (r is RegexRule)
                {
                    RegexRule rr = (RegexRule)r;
                    RuleTest[] tests = RuleTest.GetRuleTestList(r.RuleRow);
                    int failed = 0;

                    foreach (RuleTest test in tests)
                    {
                        testCases++;
                        
                        bool isMatch = rr.SearchRegex.IsMatch(test.TestCase);
                        // A case passes when whether the rule fires equals the expected outcome:
                        // with ShouldExist true and no match, the left side is false, so the case
                        // passes only if ShouldPass is false.
                        bool passed = ((rr.ShouldExist == isMatch) == test.ShouldPass);

                        if (!passed) failed++;
                    }

                    if (failed > 0)
                    {
                        // Puts each failing rule on its own line of the single failure message.
                        if (sb.Length > 0) sb.AppendLine();
                        sb.AppendFormat("Rule '{0}' has {1} test case/s failed.", rr.RuleName, failed);
                    }
                }
            }

            if (sb.Length > 0)
                Assert.Fail(sb.ToString());

            return testCases;
        }

        #endregion
    }

    [TestFixture]
    public class WildcardRuleTests : RuleTests
    {
        [Test]
        public void TestWildcardRules()
        {
            TestRegexRules(RuleType.WildcardRule);
        }

        [Test]
        public void TestWildcardFormat()
        {
            // Brackets, parentheses and quotes have meaning in a regex, so the pattern built from
            // this wildcard must still match this literal text.
            string search = "[assembly: AssemblyConfiguration(\"\")]";
            WildcardRule wr = CodeAuditorApplication.Instance.CreateNewWildcardRule();
            
            wr.SearchString = search;

            if (!wr.SearchRegex.IsMatch(search))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Wildcard not matched.");
                sb.AppendFormat("Wildcard:\t{0}", search);
                sb.AppendLine();
                sb.AppendFormat("SearchRegex:\t{0}", wr.SearchRegex.ToString());
                Assert.Fail(sb.ToString());
            }
        }
    }
}
