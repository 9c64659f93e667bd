/*
 * Maps a rule kind and a pixel size to a bitmap from the project's embedded resources. The two
 * size wrappers fix the size at 48 or 16 and pass it to the general lookup, which holds all the
 * mapping. Adding a rule kind means adding a case there, with resources for both sizes. Web
 * addresses, reports and folders are opened through Open, in the browser that the "Browser"
 * application setting names, or through the shell when there is no such setting.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.CodeAuditor.WindowsUI
{
    using System;

    using CYVETO.CodeAuditor.Business;

    /// <summary>
    /// Common functions
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Returns the 48-pixel icon and throws for any rule kind that has no case in the lookup.
        /// </summary>
        public static Bitmap RuleTypeImageBig(RuleType objRuleType)
        {
            return RuleTypeImage(objRuleType, 48);
        }

        public static Bitmap RuleTypeImageSmall(RuleType objRuleType)
        {
            return RuleTypeImage(objRuleType, 16);
        }

        public static Bitmap RuleTypeImage(RuleType objRuleType, int iSize)
        {
            // Stays null when a handled rule kind is asked for a size other than 16 or 48. For
            // example, RuleTypeImage(RuleType.XmlValidateRule, 32) returns null rather than throwing, so
            // callers passing other sizes must check for null.
            var retVal = ((Bitmap)null);

            switch (objRuleType)
            {
                case RuleType.RegexRule:
                    if (iSize == 16)
                    {
                        retVal = Properties.Resources.regex16;
                    }
                    else if (iSize == 48)
                    {
                        retVal = Properties.Resources.regex48;
                    }
                    break;
                case RuleType.SnippetCSharp:
                    if (iSize == 16)
                    {
                        retVal = Properties.Resources.csharp16;
                    }
                    else if (iSize == 48)
                    {
                        retVal = Properties.Resources.csharp48;
                    }
                    break;
                case RuleType.SnippetVisualBasicRule:
                    if (iSize == 16)
                    {
                        retVal = Properties.Resources.vb16;
                    }
                    else if (iSize == 48)
                    {
                        retVal = Properties.Resources.vb48;
                    }
                    break;
                case RuleType.XmlValidateRule:
                    if (iSize == 16)
                    {
                        retVal = Properties.Resources.xml16;
                    }
                    else if (iSize == 48)
                    {
                        retVal = Properties.Resources.xml48;
                    }
                    break;
                case RuleType.WildcardRule:
                    if (iSize == 16)
                    {
                        retVal = Properties.Resources.w16;
                    }
                    else if (iSize == 48)
                    {
                        retVal = Properties.Resources.w48;
                    }
                    break;
                default:
                    // Reached for any RuleType value without a case, including integers cast to
                    // the enum, and the message names that value.
                    throw new NotSupportedException(string.Format("RuleType {0} is not supported.", objRuleType));
            }

            return retVal;
        }

        /// <summary>
        /// The browser the "Browser" application setting names, taken from the program's folder
        /// when it is not a full path; iexplore.exe when there is no such setting.
        /// </summary>
        public static string DefaultBrowser
        {
            get
            {
                string browser = ConfigurationManager.AppSettings["Browser"];
                if (string.IsNullOrEmpty(browser))
                {
                    return "iexplore.exe";
                }
                return System.IO.Path.Combine(Application.StartupPath, browser);
            }
        }

        /// <summary>
        /// Opens a web address, a file or a folder: in the browser of the "Browser" setting when
        /// there is one (on hosts whose shell has no handler for it), else through the shell.
        /// </summary>
        public static void Open(string target)
        {
            if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["Browser"]))
            {
                Process.Start(target);
            }
            else
            {
                // The quotes keep a path containing spaces as one argument to the browser.
                Process.Start(DefaultBrowser, "\"" + target + "\"");
            }
        }
    }
}
