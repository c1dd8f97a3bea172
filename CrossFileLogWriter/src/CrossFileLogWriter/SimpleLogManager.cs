/*
 * Fans each log call out to every writer in LogWriters, so several sinks can sit behind one
 * ILogWriter.
 */
using System;
using System.Collections.Generic;

namespace CrossFileLogWriter
{
    /// <summary>
    /// ILogWriter implementation to wrap the other ILogWriter objects in a single manager.
    /// </summary>
    public class SimpleLogManager : ILogWriter
    {
        #region "Properties"

        public IList<ILogWriter> LogWriters { get; } = new List<ILogWriter>();

        #endregion

        #region "ILogWriter implementation"

        public void WriteLog(String tag, String log, params String[] parameters)
        {
            // Writers run in list order; an exception from one stops the rest, and an empty list
            // makes the call do nothing.
            foreach (var logWriter in LogWriters)
            {
                logWriter.WriteLog(tag, log, parameters);
            }
        }

        public void LogException(String tag, String log, Exception e)
        {
            foreach (var logWriter in LogWriters)
            {
                logWriter.LogException(tag, log, e);
            }
        }

        #endregion
    }
}
