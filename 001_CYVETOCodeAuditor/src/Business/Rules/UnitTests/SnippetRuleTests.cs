/*
 * Compiles every compile-check rule in the database, plus a new default rule in each supported
 * language, and fails with all compiler errors in one message. Warnings never fail a rule.
 */
using System.Collections.Generic;
using System.Text;
using System.CodeDom.Compiler;
using NUnit.Framework;

using CYVETO.CodeAuditor.Common;
using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Rules;

namespace CYVETO.CodeAuditor.Business.Rules.UnitTests
{
    [TestFixture]
    public class SnippetRuleTests : RuleTests
    {
        [Test]
        public void TestRules()
        {
            List<Rule> rules = GetRules(RuleType.SnippetCSharp);
            rules.AddRange(GetRules(RuleType.SnippetVisualBasicRule));

            // The foreach casts each item to SnippetRule, so a compile-check rule of any other
            // class throws InvalidCastException.
            foreach (SnippetRule r in rules)
            {
                TestSnippet(r);
            }
        }

        [Test]
        public void TestDefaultVisualBasicSnippet()
        {
            TestDefaultSnippet(SnippetLanguage.VisualBasic);
        }

        [Test]
        public void TestDefaultCSharpSnippet()
        {
            TestDefaultSnippet(SnippetLanguage.CSharp);
        }

        protected void TestDefaultSnippet(SnippetLanguage language)
        {
            SnippetRule r = CodeAuditorApplication.Instance.CreateNewSnippetRule(language);
            // Labels the failure message from the language, e.g. "New CSharp".
            TestSnippet(r, string.Format("New {0}", language));
        }

        protected void TestSnippet(SnippetRule rule)
        {
            TestSnippet(rule, rule.RuleName);
        }

        protected void TestSnippet(SnippetRule rule, string ruleName)
        {
            CompilerResults cr = rule.Compile();
            StringBuilder sb = new StringBuilder();

            foreach (CompilerError error in cr.Errors)
            {
                if (!error.IsWarning)
                {
                    // The heading is written once, before the first error only.
                    if (sb.Length == 0)
                    {
                        sb.AppendFormat("Cannot compile {0} rule.", ruleName);
                        sb.AppendLine();
                    }

                    sb.AppendLine(error.ToString());
                }
            }

            if (sb.Length > 0)
                Assert.Fail(sb.ToString());
        }
    }

    [TestFixture]
    public class RegexRuleTests : RuleTests
    {
        [Test]
        public void TestRegexRules()
        {
            // Runs the shared sample-case check on regular-expression rules.
            TestRegexRules(RuleType.RegexRule);
        }
    }
}
