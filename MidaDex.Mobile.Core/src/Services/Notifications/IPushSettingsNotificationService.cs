/*
 * Declares a single synchronous notice, with no result, for a successful push-settings update.
 */
namespace MidaDex.Mobile.Core.Services.Notifications
{
    public interface IPushSettingsNotificationService
    {
        void NotifyUpdateSucceeded();
    }
}
