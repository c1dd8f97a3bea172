/*
 * Shows the alerts of the verification-code login flow and the logout confirmation. Each alert is
 * dispatched to the main thread through MainThreadNotificationService.
 */
namespace MidaDex.Mobile.Notifications
{
    using System.Threading.Tasks;

    using MidaDex.Mobile.Core.Services.Login;
    using MidaDex.Mobile.Localization;

    using MvvmCross.Base;

    public class UserManagementNotificationService : MainThreadNotificationService, IUserManagementNotificationService
    {
        public UserManagementNotificationService(IMvxMainThreadAsyncDispatcher mainThreadDispatcher)
            : base(mainThreadDispatcher)
        {
        }

        /// <summary>
        /// Returns the base task directly instead of awaiting it, so the task completes when the
        /// user dismisses the alert.
        /// </summary>
        public Task NotifyUserThatVerificationCodeWasSent()
        {
            return this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_INFO,
                AppResources.RES_LOGIN_WITH_GOOGLE_VERIFICATION_CODE_SENT);
        }

        public Task NotifyUserThatVerificationIsEmpty()
        {
            return this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_INFO,
                AppResources.RES_LOGIN_WITH_GOOGLE_VERIFICATION_CODE_EMPTY);
        }

        public Task NotifyUserThatVerificationCodeIsIncorrect()
        {
            return this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_INFO,
                AppResources.RES_LOGIN_WITH_GOOGLE_VERIFICATION_CODE_INCORRECT);
        }

        /// <summary>
        /// Resolves to true when the user confirms logging out with Yes.
        /// </summary>
        public Task<bool> AskUserIfHeWantsToLogOut()
        {
            return this.ShowSimpleYesNoQuestionAsync(
                AppResources.RES_CMN_INFO,
                AppResources.RES_MENU_LOGOUT_CONFIRM);
        }
    }
}
