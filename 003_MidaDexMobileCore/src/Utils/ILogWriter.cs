using System;

namespace MidaDex.Mobile.Core.Utils
{
    public interface ILogWriter
    {
        /// <summary>
        /// Parameters are passed as strings following the log text.
        /// </summary>
        void WriteLog(string tag, string log, params string[] parameters);
        void LogException(string tag, string log, Exception e);
    }
}
