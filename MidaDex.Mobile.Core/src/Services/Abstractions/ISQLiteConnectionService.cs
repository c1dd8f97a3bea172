/*
 * Opens a SQLite connection for a database file name and checks whether that file exists.
 */
using SQLite;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
    public interface ISQLiteConnectionService
    {
        SQLiteConnection GetConnection(string dbFileName);

        bool IsDatabaseFileExists(string dbFileName);
    }
}
