/*
 * Reports an empty title or an empty body in a field-note form to the user. Each case is one
 * synchronous ShowSimpleNotification call, with the shared RES_CMN_INFO resource first and a
 * case-specific message second.
 */
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Localization;
using MvvmCross.Base;

namespace MidaDex.Mobile.Notifications
{
    public class AddFieldNoteViewModelNotificationService : MainThreadNotificationService, IAddFieldNoteViewModelNotificationService
    {
        /// <summary>
        /// The dispatcher is only forwarded to the base class.
        /// </summary>
        public AddFieldNoteViewModelNotificationService(IMvxMainThreadAsyncDispatcher mainThreadDispatcher) : base(mainThreadDispatcher)
        {
        }

        public void NotifyUserThatTitleCannotBeEmpty()
            => ShowSimpleNotification(AppResources.RES_CMN_INFO, AppResources.RES_FIELD_NOTES_ADD_TITLE_IS_EMPTY);

        public void NotifyUserThatBodyCannotBeEmpty()
            => ShowSimpleNotification(AppResources.RES_CMN_INFO, AppResources.RES_FIELD_NOTES_ADD_BODY_IS_EMPTY);
    }
}
