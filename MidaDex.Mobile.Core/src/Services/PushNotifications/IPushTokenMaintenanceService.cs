/*
 * Declares one awaitable token update; unregister is false when callers omit it.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.PushNotifications
{
    public interface IPushTokenMaintenanceService
    {
        Task UpdateTokenIfNeeded(string token, bool unregister = false);
    }
}
