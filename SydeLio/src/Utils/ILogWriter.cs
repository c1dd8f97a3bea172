using System;

namespace SydeLio.Utils
{
    /// <summary>
    /// Receives the gateway's log lines and exceptions; set through ConfigProvider.LogWriter.
    /// </summary>
    public interface ILogWriter
    {
        void WriteLog(string tag, string log, params string[] parameters);

        void LogException(string tag, string log, Exception e);
    }
}
