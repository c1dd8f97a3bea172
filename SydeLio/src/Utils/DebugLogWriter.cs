/*
 * No-op log writer used by default, so logging is discarded until replaced.
 */
using System;

namespace SydeLio.Utils
{
    internal class DebugLogWriter : ILogWriter
    {
        public void WriteLog(string tag, string log, params string[] parameters)
        {
        }

        public void LogException(string tag, string log, Exception e)
        {

        }
    }
}
