using System.Web;
using System.CodeDom;
using System.CodeDom.Compiler;
using CYVETO.CodeAuditor.Data;
using CYVETO.CodeAuditor.Common;
using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business.Rules
{
}
