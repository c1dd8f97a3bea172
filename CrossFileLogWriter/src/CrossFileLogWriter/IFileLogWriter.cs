/*
 * Adds file reset, file path and an on/off switch to ILogWriter.
 */
namespace CrossFileLogWriter
{
    public interface IFileLogWriter : ILogWriter
	{
		void ResetLogFile();
		string GetLogFilePath();  	
		bool IsEnabled { get; set; }	
	}
}
