/*
 * Logging contract: tagged messages with optional parameters, or with an exception.
 */
using System;

namespace CrossFileLogWriter
{
	public interface ILogWriter
	{
		#region "Methods"

		void WriteLog(String tag, String log, params String[] parameters);

		void LogException(String tag, String log, Exception e);

		#endregion
	}
}
