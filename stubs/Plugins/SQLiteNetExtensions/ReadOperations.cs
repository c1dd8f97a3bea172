// Stand-in for the SQLiteNetExtensions package: reading an object with its children. The app's
// tables have no relations, so the object is read as it is.
using SQLite;

namespace SQLiteNetExtensions.Extensions
{
    public static class ReadOperations
    {
        /// <summary>
        /// Reads the row with this primary key; throws InvalidOperationException when none.
        /// </summary>
        public static T GetWithChildren<T>(this SQLiteConnection conn, object pk, bool recursive = false) where T : new()
        {
            return conn.Get<T>(pk);
        }
    }
}
