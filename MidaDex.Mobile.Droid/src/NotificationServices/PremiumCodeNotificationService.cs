/*
 * Reports premium-code outcomes to the user, routing each through MainThreadNotification so it
 * runs via the injected MvvmCross main-thread dispatcher. Applied and empty-code results appear as
 * long toasts from the base class. Already-granted and invalid-code results open
 * NotificationService message dialogs. Each public method returns as soon as the work is queued.
 */
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Localization;
using MidaDex.Mobile.Notifications;
using Android.Widget;
using MvvmCross.Base;

namespace MidaDex.Mobile.Droid.NotificationServices
{
    public class PremiumCodeNotificationService : ToastNotificationService, IPremiumCodeNotificationService
    {
        readonly IMvxMainThreadAsyncDispatcher _Dispatcher;
        readonly NotificationService _NotificationService = new NotificationService();

        public PremiumCodeNotificationService(IMvxMainThreadAsyncDispatcher dispatcher)
        {
            _Dispatcher = dispatcher;
        }

        /// <summary>
        /// The task from ExecuteOnMainThreadAsync is discarded, so callers can neither await the
        /// display nor see its errors.
        /// </summary>
        void MainThreadNotification(System.Action action)
        {
            // Once again another BAD practice but I am going nuts. I need alert dialog to be shown.
            // With this workaround, it shows.
            _Dispatcher.ExecuteOnMainThreadAsync(action);
        }

        public void NotifyUserThatCodeWasSuccessfullyApplied()
        {
            MainThreadNotification(() =>
            {
                ShowSimpleToast(AppResources.RES_PREMIUM_CODE_APPLIED, ToastLength.Long);
            });
        }

        public void NotifyUserThatHeAlreadyHasNumberOfFieldsGrantedByCode()
        {
            // As an Action, this async lambda is async void, so the dispatcher treats it as
            // finished at the first await, before the dialog closes.
            MainThreadNotification(async () =>
            {
                await _NotificationService.ShowSimpleNotificationAsync(AppResources.RES_CMN_INFO, AppResources.RES_PREMIUM_CODE_ALREADY_MORE_FIELDS);
            });
        }

        public void NotifyUserThatCodeIsInvalid()
        {
            MainThreadNotification(async () =>
            {
                await _NotificationService.ShowSimpleNotificationAsync(AppResources.RES_CMN_INFO, AppResources.RES_PREMIUM_CODE_BAD_CODE);
            });
        }

        public void NotifyUserThatCodeCannotBeEmpty()
        {
            MainThreadNotification(() =>
            {
                ShowSimpleToast(AppResources.RES_MORE_FIELDS_EMPTY_PERMIUM_CODE, ToastLength.Long);
            });
        }
    }
}
