/*
 * Adds a check of whether the app may post notifications, through NotificationManagerCompat on the
 * application context. It also adds an info dialog saying notifications are off, reusing
 * NotificationService's ShowSimpleNotificationAsync.
 */
using Android.Support.V4.App;
using MidaDex.Mobile.Core.Services;
using MidaDex.Mobile.Notifications;
using System.Threading.Tasks;
using MidaDex.Mobile.Localization;
using Plugin.CurrentActivity;

namespace MidaDex.Mobile.Droid.Services
{
    public class NotificationsService : NotificationService, INotificationsService
    {
        public bool NotificationsEnabled()
        {
            return NotificationManagerCompat.From(CrossCurrentActivity.Current.AppContext).AreNotificationsEnabled();
        }

        public Task NotifyNotificationsDisabled()
        {
            return ShowSimpleNotificationAsync(AppResources.RES_CMN_INFO, AppResources.RES_NOTIFY_PUSH_NOTIFICATIONS_DISABLED);
        }
    }
}
