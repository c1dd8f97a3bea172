using System;

namespace CrossFileLogWriter
{
	/// <summary>
	/// Settings of custom FileLogWriter plugin object.
	/// </summary>
	public interface IFileLogWriterSettings
	{
		#region "Properties"

		/// <summary>
		/// Read-only; each implementation chooses the folder, as FileLogWriterSettings does with
		/// the external cache directory.
		/// </summary>
		String FolderPath { get; }

		#endregion
	}
}
