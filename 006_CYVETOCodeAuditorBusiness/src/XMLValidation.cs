/*
 * Checks an XML file against its DTD using static methods that share one isValid flag. validate
 * resets the flag and reads the file node by node, while MyValidationEventHandler clears it on
 * every validation error without stopping the read. Malformed XML or any other exception ends in
 * false.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Text.RegularExpressions;
using System.Resources;

namespace CYVETO.CodeAuditor.Business
{
    public class XMLValidation
    {
        public XMLValidation()
        {
        }

        /// <summary>
        /// Static, so validate must reset it before each read; the handler only ever sets it to
        /// false.
        /// </summary>
        static bool isValid = true;

        /// <summary>
        /// Matches the MatchEvaluator signature and always returns an empty string.
        /// </summary>
        public static string CaptureText(Match m)
        {
            return string.Empty;
        }

        public static bool validate(string filename)
        {
            XmlTextReader tr = new XmlTextReader(filename);
            // With both resolvers null, external DTD and entity references are not fetched.
            tr.XmlResolver = null;
            XmlValidatingReader vr = new XmlValidatingReader(tr);
            vr.XmlResolver = null;
            vr.ValidationType = ValidationType.DTD;
            vr.ValidationEventHandler += new ValidationEventHandler(MyValidationEventHandler);
            // Parse XML
            isValid = true;
            try
            {
                while (vr.Read())
                {
                    // Each node's value is echoed to the console as it is read.
                    Console.WriteLine(vr.Value);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.InnerException);
                return false;
            }
            finally
            {
                vr.Close();
            }

            return isValid;
        }

        public static void MyValidationEventHandler(object sender, ValidationEventArgs args)
        {
            isValid = false;
        }

    }
}
