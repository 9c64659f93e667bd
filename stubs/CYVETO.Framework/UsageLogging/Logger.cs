// Stand-in for CYVETO.Framework.UsageLogging.Logger (the maker's shared framework). The real
// logger sent usage rows to the maker's server; this one never reaches the network and keeps
// nothing.
using System;
using System.Data;

namespace CYVETO.Framework.UsageLogging
{
    /// <summary>
    /// Takes a table of usage rows to log. Logging is switched off in this edition: LogAsync
    /// sends nothing anywhere.
    /// </summary>
    public class Logger
    {
        private readonly DataTable _usage;

        public Logger(DataTable usage)
        {
            _usage = usage;
        }

        public void LogAsync()
        {
        }
    }
}
