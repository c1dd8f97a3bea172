/*
 * Ignores ordinary log messages and sends exceptions to App Center Crashes, attaching the tag and
 * log text as error properties.
 */
using System;
using System.Collections.Generic;
using Microsoft.AppCenter.Crashes;

namespace MidaDex.Mobile.Core.Utils
{
    public class DefaultLogWriter : ILogWriter
    {
        public void WriteLog(string tag, string log, params string[] parameters)
        {

        }

        public void LogException(string tag, string log, Exception e)
        {
            Crashes.TrackError(e, new Dictionary<string, string> {{"tag", tag}, {"log", log}});
        }
    }
}
