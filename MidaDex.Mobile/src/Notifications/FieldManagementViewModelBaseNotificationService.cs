/*
 * Reports the checks a field-management form fails: a missing name, no selected field type, an
 * incorrect area or a field name that must be unique. Each appears as a simple notification with
 * RES_CMN_INFO first. It derives from NotificationService, so it needs no dispatcher. Each method
 * awaits ShowSimpleNotificationAsync, so callers can await the returned Task until the
 * notification call finishes.
 */
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Localization;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Notifications
{
    public class FieldManagementViewModelBaseNotificationService : NotificationService, IFieldManagementViewModelBaseNotificationService
    {
        public async Task NotifyUserThatHeHasToNameField()
            => await ShowSimpleNotificationAsync(AppResources.RES_CMN_INFO, AppResources.RES_ADD_FIELD_NO_NAME);

        public async Task NotifyUserThatHeHasToSelectFieldType()
            => await ShowSimpleNotificationAsync(AppResources.RES_CMN_INFO, AppResources.RES_ADD_FIELD_NO_TYPE_SELECTED);

        public async Task NotifyUserThatAreaIsIncorrect()
            => await ShowSimpleNotificationAsync(AppResources.RES_CMN_INFO, AppResources.RES_ADD_FIELD_INCORECT_AREA);

        public async Task NotifyUserThatFieldNameMustBeUnique()
            => await ShowSimpleNotificationAsync(AppResources.RES_CMN_INFO, AppResources.RES_ADD_FIELD_FIELD_NAME_MUST_BE_UNIQUE);
    }
}
