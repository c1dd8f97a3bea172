/*
 * Default settings placing the log in the Android app's external cache directory, read once at
 * construction.
 */
using System;
using Android.App;
using CrossFileLogWriter;

namespace Plugin.CrossFileLogWriter
{
	/// <summary>
	/// Settings of FileLogWriter plugin.
	/// </summary>
	public class FileLogWriterSettings : IFileLogWriterSettings
	{
		#region "IFileLogWriterSettings properties implementation"

		public String FolderPath { get; } = Application.Context.ExternalCacheDir.Path;

		#endregion
	}
}
