/*
 * Shows alerts about buying and keeping the pro-version subscription. The sales contact address is
 * read once from configuration in the constructor and inserted into the error messages with
 * string.Format. Three of the methods are async void and cannot be awaited. The congratulation and
 * the repurchase question return tasks.
 */
namespace MidaDex.Mobile.Notifications
{
    using System.Threading.Tasks;

    using MidaDex.Mobile.Core.Services.Abstractions;
    using MidaDex.Mobile.Core.Utils.ConfigurationService;
    using MidaDex.Mobile.Localization;
    using MidaDex.Mobile.Core.Configuration;

    public class ProVersionNotificationService : NotificationService, IProVersionNotificationService
    {
        private readonly string _ContactMail;

        public ProVersionNotificationService(IConfigService configService)
        {
            // Read only here, so a later change to the configured value does not reach this
            // instance.
            this._ContactMail = configService.GetValue(ConfigConsts.SalesEmail);
        }

        public async void NotifyUserThatBillingIsNotSupported()
        {
            // The resource text is used as a format string, with the sales address as its single
            // argument.
            await this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_ERROR,
                string.Format(AppResources.RES_PRO_VERSION_BILLING_NOT_SUPPORTED, this._ContactMail));
        }

        public async Task CongratulateUserOnBuyingProVersion()
        {
            await this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_INFO,
                AppResources.RES_PRO_VERSION_START_SUBSCRIPTION);
        }

        public async void NotfifyUserAboutConnectionError()
        {
            await this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_ERROR,
                string.Format(AppResources.RES_PRO_VERSION_BILLING_CONNECTION_FAILED, this._ContactMail));
        }

        /// <summary>
        /// True means the user chose Yes in the alert about the expired or cancelled subscription.
        /// </summary>
        public async Task<bool> AskUserIfHeWantsToBuyCanceledSubscriptionAgain()
        {
            var userChoice =
                await
                this.ShowSimpleYesNoQuestionAsync(
                    AppResources.RES_CMN_ERROR,
                    AppResources.RES_PRO_VERSION_EXPIRED_OR_CANCELED);

            return userChoice;
        }

        public async void NotifyUserAbautUnexpectedExceptionWhileProcessingHisSubscription()
        {
            await this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_ERROR,
                string.Format(AppResources.RES_PRO_VERSION_SUBSCRIPTION_UNKNOWN_STATUS, this._ContactMail));
        }
    }
}
