/*
 * Shows informational alerts when location access was not granted or GPS is not available, using
 * the inherited OK alert with fixed localized messages.
 */
namespace MidaDex.Mobile.Notifications
{
    using System.Threading.Tasks;

    using MidaDex.Mobile.Core.Services.Notifications;
    using MidaDex.Mobile.Localization;

    public class PermissionNotificationService : NotificationService, IPermissionNotificationService
    {
        /// <summary>
        /// Each task completes when the user dismisses the alert.
        /// </summary>
        public async Task NotifyUserThatLocationAccessWasNotGranted()
        {
            await this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_INFO,
                AppResources.RES_PERMIS_LOCALIZATION_ACCESS_WARNING);
        }

        public async Task NotifyUserThatGPSIsNotAvailable()
        {
            await this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_INFO,
                AppResources.RES_PERMIS_LOCALIZATION_AVAILABILITY_WARNING);
        }
    }
}
