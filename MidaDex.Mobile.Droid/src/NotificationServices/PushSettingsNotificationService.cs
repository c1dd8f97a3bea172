/*
 * Shows the user a long toast confirming that the push settings update succeeded, using the
 * localized text and ShowSimpleToast.
 */
using MidaDex.Mobile.Core.Services.Notifications;
using Android.Widget;
using MidaDex.Mobile.Localization;

namespace MidaDex.Mobile.Droid.NotificationServices
{
    /// <summary>
    /// Toast shown after push settings are saved.
    /// </summary>
    public class PushSettingsNotificationService : ToastNotificationService, IPushSettingsNotificationService
    {
        public void NotifyUpdateSucceeded()
        {
            ShowSimpleToast(AppResources.RES_NOTIFY_PUSH_SETTINGS_UPDATED, ToastLength.Long);
        }
    }
}
