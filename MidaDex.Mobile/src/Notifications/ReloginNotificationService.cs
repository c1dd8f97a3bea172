/*
 * Asks the user, through Yes/No alerts, whether to log in again and asks for confirmation of it.
 * Because the class derives from MainThreadNotificationService, both alerts run on the main thread
 * whatever thread calls them.
 */
namespace MidaDex.Mobile.Notifications
{
    using System.Threading.Tasks;

    using MidaDex.Mobile.Core.Services.Login;
    using MidaDex.Mobile.Localization;

    using MvvmCross.Base;

    public class ReloginNotificationService : MainThreadNotificationService, IReloginNotificationService
    {
        public ReloginNotificationService(IMvxMainThreadAsyncDispatcher mainThreadDispatcher)
            : base(mainThreadDispatcher)
        {
        }

        /// <summary>
        /// Resolves to true for Yes; the task completes only after the user answers.
        /// </summary>
        public async Task<bool> AskUserIfHeWantsToRelogin()
        {
            return
                await
                this.ShowSimpleYesNoQuestionAsync(
                    AppResources.RES_CMN_INFO,
                    AppResources.RES_LOGIN_WITH_GOOGLE_ASK_ABOUT_RELOGIN);
        }

        public async Task<bool> AskUserToConfirmThatHeWantsToRelogin()
        {
            return await
                this.ShowSimpleYesNoQuestionAsync(
                    AppResources.RES_CMN_INFO,
                    AppResources.RES_LOGIN_WITH_GOOGLE_CONFIRM_RELOGIN);
        }
    }
}
