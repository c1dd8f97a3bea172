/*
 * Tells the user that no positive calculator results match the given criteria, as one synchronous
 * simple notification with RES_CMN_INFO first.
 */
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Localization;
using MvvmCross.Base;

namespace MidaDex.Mobile.Notifications
{
    public class CalculatorResultViewModelNotificationService : MainThreadNotificationService, ICalculatorResultViewModelNotificationService
    {
        /// <summary>
        /// Keeps no state of its own; the dispatcher goes straight to the base.
        /// </summary>
        public CalculatorResultViewModelNotificationService(IMvxMainThreadAsyncDispatcher mainThreadDispatcher) : base(mainThreadDispatcher)
        {
        }

        public void NotifyUserThatThereAreNoPositiveResultsForProvidedCriteria()
            => ShowSimpleNotification(AppResources.RES_CMN_INFO, AppResources.RES_CALCULATOR_NO_RESULTS_FOR_PROVIDED_CRITERIA);
    }
}
