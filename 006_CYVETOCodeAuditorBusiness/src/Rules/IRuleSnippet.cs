/*
 * Contract for a snippet check run on one target, with the other targets and a result to fill.
 */
using System.Web;
using System.CodeDom;
using System.CodeDom.Compiler;
using CYVETO.CodeAuditor.Data;
using CYVETO.CodeAuditor.Common;
using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business.Rules
{
    public interface IRuleSnippet
    {
		void Check(ITarget content, TargetCollection targets, RuleResult result);
    }
}
