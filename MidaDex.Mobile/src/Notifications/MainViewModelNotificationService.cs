/*
 * Asks the user to confirm deleting a field, using a Yes/No alert whose button labels are passed
 * explicitly.
 */
namespace MidaDex.Mobile.Notifications
{
    using System.Threading.Tasks;

    using MidaDex.Mobile.Core.Services.Notifications;
    using MidaDex.Mobile.Localization;

    public class MainViewModelNotificationService : NotificationService, IMainViewModelNotificationService
    {
        /// <summary>
        /// Resolves to true when the user taps the accept (Yes) button and to false for No.
        /// </summary>
        public async Task<bool> AskUserIfHeWantsToDeleteField()
        {
            return
                await
                this.ShowSimpleYesNoQuestionAsync(
                    AppResources.RES_DELETE_FIELD_TITLE,
                    AppResources.RES_DELETE_FIELD_BODY,
                    AppResources.RES_CMN_YES,
                    AppResources.RES_CMN_NO);
        }
    }
}
