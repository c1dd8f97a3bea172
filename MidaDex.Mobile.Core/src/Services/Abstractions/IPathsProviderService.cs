/*
 * Builds the database path for a given database file name.
 */
namespace MidaDex.Mobile.Core.Services.Abstractions
{
    public interface IPathsProviderService
    {
        string GetDatabasePath(string dbFileName);
    }
}
