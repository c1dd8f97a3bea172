/*
 * Provides the basic dialogs the other notification services build on: an OK alert, Yes/No
 * questions and a three-option picker. The alerts go through the current Xamarin.Forms main page.
 * The picker is delegated to a platform extension that is resolved from the MvvmCross container at
 * call time. The class keeps no fields.
 */
namespace MidaDex.Mobile.Notifications
{
    using System.Threading.Tasks;

    using MidaDex.Mobile.Localization;

    using MvvmCross;

    using Xamarin.Forms;

    public class NotificationService
    {
        public async Task ShowSimpleNotificationAsync(string title, string message)
        {
            // Requires Application.Current and its MainPage to be set; the task completes when the
            // user taps OK.
            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
                title,
                message,
                AppResources.RES_CMN_OK);
        }

        public async Task<bool> ShowSimpleYesNoQuestionAsync(string title, string question)
        {
            // DisplayAlert returns true for the accept button, which here is the localized Yes.
            return await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
                             title,
                             question,
                             AppResources.RES_CMN_YES,
                             AppResources.RES_CMN_NO);
        }

        public async Task<bool> ShowSimpleYesNoQuestionAsync(string title, string question, string acceptButton, string cancelButton)
        {
            return await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
                title,
                question,
                acceptButton,
                cancelButton);
        }

        public async Task<int> ShowSimplePicker(string title, string message, string firstOption, string secondOption, string thirdOption)
        {
            // Resolved on each call rather than injected, so whatever implementation is registered
            // at that moment is used.
            var platformNotificationsExtension = Mvx.Resolve<IPlatformNotificationsExtension>();

            // Callers such as FieldsManagementNotificationService compare the returned number with
            // the codes in PlatformNotificationsExtensionConsts.
            return await platformNotificationsExtension.ShowMessageWithThreeAnswers(
                             title,
                             message,
                             firstOption,
                             secondOption,
                             thirdOption,
                             true,
                             true);
        }
    }
}
