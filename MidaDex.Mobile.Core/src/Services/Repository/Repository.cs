/*
 * Stores model objects in a SQLite file through sqlite-net and its extensions, and prepares the
 * schema at startup. InitializeDatabase checks whether the configuration table exists with
 * columns. If it does not, or when a rebuild is forced, every listed table is dropped and
 * recreated; otherwise each table is passed to CreateTable to pick up new columns. Reads and
 * writes go through one static lock, shared by every Repository instance, so calls on the
 * connection do not overlap.
 */
using MidaDex.Mobile.Core.DatabaseModel;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Utils;
using SQLite;
using SQLiteNetExtensions.Extensions;
using System;
using System.Linq;
using System.Reflection;

namespace MidaDex.Mobile.Core.Services.Repository
{
    public class Repository : IRepository
    {
        private const string DbFileName = "sprayer.db3";
        private readonly ILogWriter _LogWriter;
        private const string Tag = "Repository";
        private readonly SQLiteConnection _connection;
        /// <summary>
        /// Every table the schema steps create, drop or migrate; a model class missing from this
        /// list gets no table from InitializeDatabase.
        /// </summary>
        private readonly Type[] _TableClassTypes = new Type[]
        {
            typeof(ConfigurationItemModel)
        };

        public Repository(ISQLiteConnectionService connectionService, ILogWriter logWriter)
        {
            _connection = connectionService.GetConnection(DbFileName);
            _LogWriter = logWriter;
        }

        public T GetObject<T>(object id, bool recursiveChildren = false) where T : class, new()
        {
            var objectTypeString = typeof(T).Name;

            // A null id is logged and thrown as an ArgumentNullException before the lock is taken.
            if (id == null)
            {
                var argumentNullEx = new ArgumentNullException($"id is null for {objectTypeString}");
                _LogWriter.LogException(Tag, string.Empty, argumentNullEx);
                throw argumentNullEx;
            }

            lock (Locker)
            {
                try
                {
                    // Loads the row by primary key and, with recursiveChildren set, its related
                    // objects through SQLiteNetExtensions relationship attributes.
                    return _connection.GetWithChildren<T>(id, recursiveChildren);
                }
                catch (InvalidOperationException)
                {
                    _LogWriter.WriteLog(Tag, ".GetObject No item found " + objectTypeString + " ID:" + id);
                    // A missing row surfaces as an InvalidOperationException and becomes a null
                    // return instead of an exception.
                    return default;
                }
                catch (Exception genericException)
                {
                    _LogWriter.LogException(Tag ,$".GetObject ERROR getting object id {id} Type: {objectTypeString}", genericException);
                    throw genericException;
                }
            }
        }

        public int SaveObject<T>(T objectToBeSaved)
        {
            lock (Locker)
            {
                var objectTypeString = typeof(T).Name.ToLower();

                try
                {
                    _LogWriter.WriteLog(Tag, "Saving object type: " + objectTypeString);
                    // InsertOrReplace overwrites a row with the same primary key, so saving an
                    // existing object updates it; the return value is the number of rows affected.
                    return _connection.InsertOrReplace(objectToBeSaved);
                }
                catch (Exception genericException)
                {
                    _LogWriter.LogException(Tag, "ERROR Saving object type: " + objectTypeString, genericException);
                    throw genericException;
                }
            }
        }

        public void InitializeDatabase(bool force = false)
        {
            _LogWriter.WriteLog(Tag, "InitializeDatabase Start");
            try
            {
                if (_connection.GetTableInfo(nameof(ConfigurationItemModel)).Count == 0)
                {
                    _LogWriter.WriteLog(Tag, "InitializeDatabase No columns in table, need to reinit DB.");
                    force = true;
                }
            }
            catch (SQLiteException)
            {
                _LogWriter.WriteLog(Tag, "InitializeDatabase Table not found, need to reinit DB.");
                force = true;
            }

            // A rebuild drops the tables, losing their stored rows, before creating them again.
            if (force)
            {
                _LogWriter.WriteLog(Tag, "InitializeDatabase Cleaning and Creating");
                DropDatabase();
                CreateDatabase();
            }
            else
            {
                MigrateDatabase();
            }

            _LogWriter.WriteLog(Tag, "InitializeDatabase End");
        }

        private void CreateDatabase()
        {
            _LogWriter.WriteLog(Tag, "CreateDatabase");

            foreach (var t in _TableClassTypes)
            {
                _LogWriter.WriteLog(Tag, "Creating " + t.Name);
                _connection.CreateTable(t, CreateFlags.None);
            }
        }

        private void DropDatabase()
        {
            _LogWriter.WriteLog(Tag, "DropDatabase");
            // The generic DropTable method is found by reflection so it can be called with a
            // runtime Type. If none is found, nothing is dropped and CreateDatabase runs on the
            // existing tables.
            var dropMethod = typeof(SQLiteConnection)
                             .GetTypeInfo()
                             .GetDeclaredMethods("DropTable")
                             .FirstOrDefault(m => m.IsGenericMethod);

            if (dropMethod == null) return;

            foreach (var t in _TableClassTypes)
            {
                _LogWriter.WriteLog(Tag, "Delete " + t.Name);
                dropMethod.MakeGenericMethod(t).Invoke(_connection, null);
            }
        }

        private void MigrateDatabase()
        {
            _LogWriter.WriteLog(Tag, "MigrateDatabase");

            foreach (var t in _TableClassTypes.ToList())
            {
                try
                {
                    _LogWriter.WriteLog(Tag, "MigrateTable " + t.Name);
                    // sqlite-net's CreateTable creates a missing table and adds any columns the
                    // model has gained to an existing one, keeping its rows; a SQLiteException
                    // leads to one more attempt.
                    _connection.CreateTable(t, CreateFlags.None);
                }
                catch (SQLiteException)
                {
                    _LogWriter.WriteLog(Tag, "MigrateDatabase Table not found, need to create it.");
                    _connection.CreateTable(t, CreateFlags.None);
                }
            }
        }
        private static readonly object Locker = new object();
    }
}
