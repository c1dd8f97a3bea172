/*
 * Reports the input problems of a field cost note (missing title, missing or incorrect amount,
 * missing currency) as synchronous simple notifications with RES_CMN_INFO first. The title message
 * reuses the same resource that the field-note service shows.
 */
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Localization;
using MvvmCross.Base;

namespace MidaDex.Mobile.Notifications
{
    public class FieldCostNoteNotificationService : MainThreadNotificationService, IFieldCostNoteNotificationService
    {
        public FieldCostNoteNotificationService(IMvxMainThreadAsyncDispatcher mainThreadDispatcher) : base(mainThreadDispatcher)
        {
        }

        public void NotifyUserThatTitleCannotBeEmpty()
            => ShowSimpleNotification(AppResources.RES_CMN_INFO, AppResources.RES_FIELD_NOTES_ADD_TITLE_IS_EMPTY);

        /// <summary>
        /// Empty and incorrect amount use separate resources, so each caller picks the method that
        /// matches the check that failed.
        /// </summary>
        public void NotifyUserThatAmountCannotBeEmpty()
            => ShowSimpleNotification(AppResources.RES_CMN_INFO, AppResources.RES_FIELD_NOTES_ADD_AMOUNT_IS_EMPTY);

        public void NotifyUserThatAmountIsIncorrect()
            => ShowSimpleNotification(AppResources.RES_CMN_INFO, AppResources.RES_FIELD_NOTES_ADD_AMOUNT_IS_INCORRECT);

        public void NotifyUserThatCurrencyCannotBeEmpty()
            => ShowSimpleNotification(AppResources.RES_CMN_INFO, AppResources.RES_FIELD_NOTES_ADD_CURRENCY_IS_EMPTY);
    }
}
