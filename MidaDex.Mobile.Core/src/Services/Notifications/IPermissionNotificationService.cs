/*
 * Declares one awaitable call for telling the user location access was not granted.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Notifications
{
    public interface IPermissionNotificationService
    {
        Task NotifyUserThatLocationAccessWasNotGranted();
    }
}
