/*
 * Declares database initialization, a generic save returning int, and generic lookup by id.
 */
namespace MidaDex.Mobile.Core.Services.Repository
{
    public interface IRepository
    {
        void InitializeDatabase(bool force = false);

        int SaveObject<T>(T objectToBeSaved);

        /// <summary>
        /// T must be a reference type with a public parameterless constructor.
        /// </summary>
        T GetObject<T>(object id, bool recursiveChildren = false) where T : class, new();
    }
}
