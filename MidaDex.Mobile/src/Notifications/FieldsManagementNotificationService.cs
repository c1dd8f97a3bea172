/*
 * Turns the too-many-fields situation into user prompts: a three-option picker whose numeric
 * result is mapped to a ContactUsQuestionResult, and a Yes/No question. Both dialogs come from the
 * inherited NotificationService helpers, and the class keeps no state of its own.
 */
namespace MidaDex.Mobile.Notifications
{
    using System.Threading.Tasks;

    using MidaDex.Mobile.Core.Services.Notifications;
    using MidaDex.Mobile.Localization;

    public class FieldsManagementNotificationService
        : NotificationService, IFieldsManagementNotificationService
    {
        /// <summary>
        /// Shows the picker with send-mail, cancel and call as its first, second and third options,
        /// then maps the returned code back to an option; for example, a result of 8 equals
        /// THIRD_BUTTON_RESULT_CODE and yields Call.
        /// </summary>
        public async Task<ContactUsQuestionResult> TooManyFieldsAskUserIfHeWantsToContactUs()
        {
            int result = await this.ShowSimplePicker(
                AppResources.RES_CMN_INFO,
                AppResources.RES_ADD_FIELD_TO_MANY_FIELDS,
                AppResources.RES_ADD_FIELD_TO_MANY_FIELDS_SEND_MAIL,
                AppResources.RES_CMN_CANCEL,
                AppResources.RES_ADD_FIELD_TO_MANY_FIELDS_CALL);

            // The codes come from the platform extension; a code matching none of the cases gives
            // Unknown, so callers must handle Unknown as well as Cancel.
            switch (result)
            {
                case PlatformNotificationsExtensionConsts.FIRST_BUTTON_RESULT_CODE:
                    // The first button is labelled with the send-mail text.
                    return ContactUsQuestionResult.SendEmail;
                // The second option carries the cancel label, so choosing it gives the same result
                // as dismissing the dialog.
                case PlatformNotificationsExtensionConsts.SECOND_BUTTON_RESULT_CODE:
                    return ContactUsQuestionResult.Cancel;
                case PlatformNotificationsExtensionConsts.THIRD_BUTTON_RESULT_CODE:
                    return ContactUsQuestionResult.Call;
                case PlatformNotificationsExtensionConsts.CANCEL_RESULT_CODE:
                    return ContactUsQuestionResult.Cancel;
                default:
                    return ContactUsQuestionResult.Unknown;
            }
        }

        /// <summary>
        /// Resolves to true when the user taps Yes in the alert; the caller decides what happens
        /// next.
        /// </summary>
        public async Task<bool> TooManyFieldsAskUserIfHeWantsMoveToMoreFieldsPage()
        {
            return await this.ShowSimpleYesNoQuestionAsync(
                    AppResources.RES_CMN_INFO,
                    AppResources.RES_ADD_FIELD_TO_MANY_FIELDS_FREE_VERSION);
        }
    }
}
