/*
 * Tries to move state from an old id to a new one and returns success as a bool.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Login
{
    public interface ILoginDependentService
    {
        Task<bool> TryRelogin(string oldId, string newId);
    }
}
