using System;

namespace MidaDex.Mobile.Core.Utils
{
    /// <summary>
    /// The app's log writer; it is also the log writer of the gateway (SydeLio) and of the file
    /// log plug-in, so one writer serves all three.
    /// </summary>
    public interface ILogWriter : CrossFileLogWriter.ILogWriter, SydeLio.Utils.ILogWriter
    {
        /// <summary>
        /// Parameters are passed as strings following the log text.
        /// </summary>
        new void WriteLog(string tag, string log, params string[] parameters);
        new void LogException(string tag, string log, Exception e);
    }
}
