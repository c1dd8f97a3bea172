/*
 * Reports the input problems of a crop-rotation field note (empty cultivation, empty year,
 * incorrect year) as synchronous simple notifications, each with RES_CMN_INFO first; the
 * dispatcher is only handed to the base class.
 */
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Localization;
using MvvmCross.Base;

namespace MidaDex.Mobile.Notifications
{
    public class FieldCropRotationNoteNotificationService : MainThreadNotificationService, IFieldCropRotationNoteNotificationService
    {
        public FieldCropRotationNoteNotificationService(IMvxMainThreadAsyncDispatcher mainThreadDispatcher) : base(mainThreadDispatcher)
        {
        }

        /// <summary>
        /// Although the name says title, the message shown is the cultivation-empty text.
        /// </summary>
        public void NotifyUserThatTitleCanNotBeEmpty()
            => ShowSimpleNotification(AppResources.RES_CMN_INFO, AppResources.RES_FIELD_NOTES_ADD_CULTIVATION_IS_EMPTY);

        public void NotifyUserThatYearCanNotBeEmpty()
            => ShowSimpleNotification(AppResources.RES_CMN_INFO, AppResources.RES_FIELD_NOTES_ADD_YEAR_IS_EMPTY);

        /// <summary>
        /// Kept apart from the empty-year case so the user can tell whether the year was missing or
        /// was given but rejected.
        /// </summary>
        public void NotifyUserThatYearIsIncorrect()
            => ShowSimpleNotification(AppResources.RES_CMN_INFO, AppResources.RES_FIELD_NOTES_ADD_YEAR_IS_INCORRECT);
    }
}
