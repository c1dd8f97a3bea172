/*
 * Maps a database file name to a full path through IPathsProviderService, then either opens a
 * sqlite-net SQLiteConnection on that path or checks whether the file is present. Both methods ask
 * the paths provider for the path on every call, so they refer to the same location.
 */
using MidaDex.Mobile.Core.Services.Abstractions;
using Android.Content;
using SQLite;
using System.IO;

namespace MidaDex.Mobile.Droid.Services
{
    public class AndroidSQLiteConnectionService : ISQLiteConnectionService
    {
        #region Private

        private readonly IPathsProviderService _PathsProviderService;

        #endregion

        #region Constructor

        /// <summary>
        ///     Class constructor
        /// </summary>
        /// <param name="pathsProviderService">
        ///     <see cref="_PathsProviderService" />
        /// </param>
        public AndroidSQLiteConnectionService(IPathsProviderService pathsProviderService)
        {
            _PathsProviderService = pathsProviderService;
        }

        #endregion

        #region Public

        public SQLiteConnection GetConnection(string dbFileName)
        {
            // storeDateTimeAsTicks makes sqlite-net store DateTime values as integer ticks rather
            // than text.
            return new SQLiteConnection(_PathsProviderService.GetDatabasePath(dbFileName), storeDateTimeAsTicks: true);
        }

        public bool IsDatabaseFileExists(string dbFileName)
        {
            return File.Exists(_PathsProviderService.GetDatabasePath(dbFileName));
        }

        #endregion
    }
}
