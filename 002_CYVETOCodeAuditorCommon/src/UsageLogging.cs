/*
 * Records usage events. Each call checks the IsLogUsage setting, fills a one-row usage table with
 * the caller's identity, the time and the run kind, and passes it to Logger.LogAsync. One event is
 * logged at application start, and another when rule processing finishes, with success and failure
 * counts and the duration.
 */
using System;
using CYVETO.Framework.UsageLogging;
using CYVETO.CodeAuditor.Data;
namespace CYVETO.CodeAuditor.Common
{
    public enum RunType
    {
        CommandLine,
        ProjectFile,
        WindowsApplication
    }
    public class UsageLoggingHelper
    {
        public UsageLoggingHelper() { }

        public static string CurrentUserName
        {
            get
            {
                return String.Format("{0}\\{1}\\{2}", System.Environment.MachineName, System.Environment.UserDomainName, System.Environment.UserName);
            }
        }

        public static void LogApplicationStart(RunType typeOfRun, bool isTrial)
        {
            // Logging is skipped entirely when usage logging is turned off; the setting defaults
            // to on.
            if (!CodeAuditorConfiguration.Instance.IsLogUsage) {
                return;
            }
            
            UsageDataset ds = new UsageDataset();
            UsageDataset.TorteRiaRow row = ds.TorteRia.NewTorteRiaRow();
            row.UserName = CurrentUserName;
            row.DateCreated = DateTime.Now;
            // The run type is stored by its enum name, such as "CommandLine".
            row.RunType = typeOfRun.ToString();
            row.IsTrial = isTrial;
            ds.TorteRia.AddTorteRiaRow(row);
            // log the data

            Logger logger = new Logger(ds.TorteRia);
            logger.LogAsync();
        }

        public static void LogRuleProcessFinsiehd(RunType typeOfRun, bool isTrial, int rulesSucceed, int rulesFailed, TimeSpan timeTaken)
        {
            if (!CodeAuditorConfiguration.Instance.IsLogUsage)
            {
                return;
            }

            UsageDataset ds = new UsageDataset();
            UsageDataset.TorteRiaRow row = ds.TorteRia.NewTorteRiaRow();
            row.UserName = CurrentUserName;
            row.DateCreated = DateTime.Now;
            row.RunType = typeOfRun.ToString();
            row.IsTrial = isTrial;
            row.RulesSucceed = rulesSucceed;
            row.RulesFailed = rulesFailed;
            // The duration is stored as an offset from the fixed base date in the code, so a
            // 90-second run is stored as that date at 00:01:30.
            row.TimeTaken = new DateTime(1900,1,1,0,0,0,0).Add(timeTaken);

            ds.TorteRia.AddTorteRiaRow(row);
            // log the data

            Logger logger = new Logger(ds.TorteRia);
            logger.LogAsync();
        }
    }
}
