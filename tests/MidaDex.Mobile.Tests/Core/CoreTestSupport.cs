/*
 * Test doubles for the core library: a log writer that discards everything, a connection service
 * that keeps database files in a given folder, and a helper that builds an XmlConfigService from
 * key and value pairs.
 */
using System;
using System.IO;
using System.Text;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Utils.ConfigurationService.Xml;
using SQLite;
using ILogWriter = MidaDex.Mobile.Core.Utils.ILogWriter;

namespace MidaDex.Mobile.Tests.Core
{
    internal class NullLogWriter : ILogWriter
    {
        public void WriteLog(string tag, string log, params string[] parameters)
        {
        }

        public void LogException(string tag, string log, Exception e)
        {
        }
    }

    /// <summary>
    /// Opens the database in a folder of its own, as the Android head opens it in the app's files.
    /// </summary>
    internal class FolderSQLiteConnectionService : ISQLiteConnectionService
    {
        private readonly string _Folder;

        public FolderSQLiteConnectionService(string folder)
        {
            _Folder = folder;
        }

        /// <summary>
        /// Each call opens a new connection, which the caller owns and must dispose; true is
        /// sqlite-net's storeDateTimeAsTicks flag.
        /// </summary>
        public SQLiteConnection GetConnection(string dbFileName) => new SQLiteConnection(Path.Combine(_Folder, dbFileName), true);

        public bool IsDatabaseFileExists(string dbFileName) => File.Exists(Path.Combine(_Folder, dbFileName));
    }

    internal static class TestConfig
    {
        /// <summary>
        /// Arguments alternate key and value, so an odd count has no value for the last key; for
        /// example Create("A", "1") builds &lt;Config&gt;&lt;Settings&gt;&lt;Setting Key="A"
        /// Value="1"/&gt;&lt;/Settings&gt;&lt;/Config&gt;.
        /// </summary>
        public static XmlConfigService Create(params string[] keysAndValues)
        {
            var xml = new StringBuilder("<Config><Settings>");
            for (var i = 0; i < keysAndValues.Length; i += 2)
            {
                xml.Append($"<Setting Key=\"{keysAndValues[i]}\" Value=\"{keysAndValues[i + 1]}\"/>");
            }
            xml.Append("</Settings></Config>");

            var config = new XmlConfigService();
            config.Initialize(new MemoryStream(Encoding.UTF8.GetBytes(xml.ToString())));
            return config;
        }
    }
}
