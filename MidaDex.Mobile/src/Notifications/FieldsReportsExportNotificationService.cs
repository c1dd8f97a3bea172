/*
 * Shows fixed info or error alerts for the field-records export flow. Each alert pairs a common
 * title with a localized message and goes through the inherited NotificationService.
 */
namespace MidaDex.Mobile.Notifications
{
    using System.Threading.Tasks;

    using MidaDex.Mobile.Core.Services.Notifications;
    using MidaDex.Mobile.Localization;

    public class FieldsReportsExportNotificationService
        : NotificationService, IFieldsReportsExportNotificationService
    {
        /// <summary>
        /// Being async void, this starts the alert and returns at once, so callers cannot await it
        /// as they can the two methods below.
        /// </summary>
        public async void NotifyIncorrectEmail()
        {
            await this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_INFO,
                AppResources.RES_FIELDS_RECORDS_EXPORT_INCORRECT_EMAIL);
        }

        public async Task NotifyExportRequestSent()
        {
            await this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_INFO,
                AppResources.RES_FIELDS_RECORDS_EXPORT_SUCCEDED);
        }

        public async Task NotifyExportRequestError()
        {
            await this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_ERROR,
                AppResources.RES_FIELDS_RECORDS_EXPORT_ERROR);
        }
    }
}
