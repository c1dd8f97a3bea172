/*
 * Appends encrypted lines to one log file: each entry gets a timestamp, is AES-encrypted with the
 * current session key and is written as one Base64 line, after an RSA-encrypted line holding that
 * key. A key is created on the first entry or by ResetLogFile, so one file can hold several key
 * lines, each preceding the entries encrypted with it. One static lock serializes formatting, key
 * creation and writing across all instances.
 */
using System;
using System.IO;
using System.Linq;
using CrossFileLogWriter;
using MvvmCross.Plugin.File;

namespace Plugin.CrossFileLogWriter
{
	internal class FileLogWriter : IFileLogWriter
	{
		readonly IMvxFileStore _MvxFileStore;
		readonly IFileLogWriterSettings _FileLogWriterSettings;
		readonly ICryptoService _CryptoService;

		static readonly Object _SyncRoot = new Object();
		String _SymmetricKeyBase64String;

		/// <summary>
		/// Starts false, so entries are dropped until a caller enables the writer.
		/// </summary>
		public bool IsEnabled { get; set; }

		public FileLogWriter(IMvxFileStore mvxFileStore, IFileLogWriterSettings fileLogWriterSettings, ICryptoService cryptoService)
		{
			_MvxFileStore = mvxFileStore;
			_FileLogWriterSettings = fileLogWriterSettings;
			_CryptoService = cryptoService;
		}

		public void ResetLogFile()
		{
			lock (_SyncRoot)
			{
				var logFilePath = GetLogFilePath();
				if (!string.IsNullOrEmpty(logFilePath) && _MvxFileStore.Exists(logFilePath))
				{
					_MvxFileStore.DeleteFile(logFilePath);
				}

				// The new key line becomes the first line of the emptied file.
				GenerateAndSaveSymmetricKey();
			}
		}

		public void WriteLog(String tag, String log, params String[] parameters)
		{
			WriteLogToFile(tag, log, parameters);
		}

		public void LogException(String tag, String log, Exception e)
		{
			WriteLogToFile(tag, log, e.ToString());
		}

		public String GetLogFilePath()
		{
			return Path.Combine(_FileLogWriterSettings.FolderPath, ConfigProvider.Instance.LogFileName);
		}

		void WriteLogToFile(String tag, String log, params String[] parameters)
		{
			lock (_SyncRoot)
			{
				if (!IsEnabled)
				{
					return;
				}

				// Joins parameters with "; ": ["a", "b"] gives "a; b", while null or empty gives
				// an empty string, leaving a trailing separator in the line.
				var joinedParameters = (parameters != null && parameters.Any())
					? (parameters.Length > 1 ? parameters.Aggregate((i, j) => i + "; " + j) : parameters.First())
					: String.Empty;

				var fullLog = String.Format("[{0:dd.MM.yyyy HH:mm:ss}] {1}; {2}; {3}", DateTime.Now, tag, log, joinedParameters);
				var encryptedLogLine = EncryptLogLine(fullLog);
				WriteLogLine(encryptedLogLine);
			}
		}

		void WriteLogLine(String logLine)
		{
			try
			{
                var logFilePath = GetLogFilePath();

				using (var stream = _MvxFileStore.OpenWrite(logFilePath))
				{
					using (var writer = new StreamWriter(stream))
					{
						// Seeking to the end makes OpenWrite append instead of overwriting from
						// the start.
						writer.BaseStream.Seek(0, SeekOrigin.End);
						writer.WriteLine(logLine);
					}
				}
			}
			catch (Exception)
			{
				// ignore log-writing exceptions
			}
		}

		void GenerateAndSaveSymmetricKey()
		{
			_SymmetricKeyBase64String = _CryptoService.CreateRandomSymmetricKey();
			var publicKeyContent = ConfigProvider.Instance.PublicCryptoKey;
			var encryptedSymmetricKey = _CryptoService.EncryptWithRsa(publicKeyContent, _SymmetricKeyBase64String);
			WriteLogLine(encryptedSymmetricKey);
		}

		String EncryptLogLine(String logLine)
		{
			if (String.IsNullOrEmpty(_SymmetricKeyBase64String))
			{
				GenerateAndSaveSymmetricKey();
			}

			return _CryptoService.EncryptWithAes(_SymmetricKeyBase64String, logLine);
		}
	}
}
