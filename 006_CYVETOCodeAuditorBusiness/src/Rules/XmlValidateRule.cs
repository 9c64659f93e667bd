/*
 * Validates a target's text as XML against the DTD it declares and stores pass or fail on the
 * given RuleResult. The validation handler and the loop below share two locals. The handler clears
 * isValid and appends each message, and the empty read loop drives the reader to the end so that
 * every validation event fires before the flag is checked. Those collected messages become the
 * result's notes.
 */
using System.Data;
using System.IO;
using System.Xml;
using CodeAuditorDataSet = CYVETO.CodeAuditor.Business.CodeAuditorDataSet;
using RuleRow = CYVETO.CodeAuditor.Business.CodeAuditorDataSet.RuleRow;
using System.Text;
using CYVETO.CodeAuditor.Business.Targets;

namespace CYVETO.CodeAuditor.Business.Rules
{
    public class XmlValidateRule : Rule
    {
        internal XmlValidateRule(RuleRow underlyingRow)
            : base(underlyingRow)
        {
        }

        public override void Check(ITarget primaryTarget, TargetCollection targets, RuleResult result)
        {
            StringBuilder noteBuilder = new StringBuilder();
            bool isValid = true;

            XmlReaderSettings settings = new XmlReaderSettings();
            // The DTD is parsed for validation, but with no XmlResolver any DTD outside the
            // document is not fetched.
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            settings.ValidationType = ValidationType.DTD;
            settings.ValidationEventHandler += delegate(object o, System.Xml.Schema.ValidationEventArgs e)
                {
                    isValid = false;
                    noteBuilder.Append(e.Message);
                    noteBuilder.AppendLine();
                };

            StringReader sReader = new StringReader(primaryTarget.TextContent);
            XmlReader xmlReader = XmlReader.Create(sReader, settings);
            // Reading to the end is the whole point of the loop, since validation events are
            // raised only as nodes are read.
            try
            {
                while (xmlReader.Read())
                {
                }
            }
            catch (XmlException ex)
            {
                isValid = false;
                noteBuilder.Append(ex.Message);
                noteBuilder.AppendLine();
            }

            if (isValid)
            {
                result.ResultCode = RuleResultCode.Passed;
            }
            else
            {
                result.ResultCode = RuleResultCode.Failed;
                // Notes hold one validation message per line, in document order.
                result.Notes = noteBuilder.ToString();
            }
        }

    }
}
