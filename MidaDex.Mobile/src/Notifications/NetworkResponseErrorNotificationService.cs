/*
 * Reports network request failures to the user as error alerts, one method per kind of failure.
 * Each alert uses the shared error title and its own localized message. Because the class derives
 * from MainThreadNotificationService, the alerts run on the main thread whatever thread calls
 * them. Each returned task completes after the user dismisses the alert.
 */
namespace MidaDex.Mobile.Notifications
{
    using System.Threading.Tasks;

    using MidaDex.Mobile.Core.Network.Utils;
    using MidaDex.Mobile.Localization;

    using MvvmCross.Base;

    public class NetworkResponseErrorNotificationService : MainThreadNotificationService, INetworkResponseErrorNotificationService
    {
        /// <summary>
        /// The dispatcher is handed to the base class, which uses it for every alert.
        /// </summary>
        public NetworkResponseErrorNotificationService(IMvxMainThreadAsyncDispatcher dispatcher)
            : base(dispatcher)
        {
        }

        public async Task NotifyUserAboutParsingErrorAsync()
        {
            await this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_ERROR,
                AppResources.RES_NET_REQ_PARSING_ERROR);
        }

        public async Task NotifyUserThatThereIsNoConnectionAsync()
        {
            await this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_ERROR,
                AppResources.RES_NET_REQ_NO_CONNECTION);
        }

        public async Task NotifyUserAboutNotFoundErrorAsync()
        {
            await this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_ERROR,
                AppResources.RES_NET_REQ_NOT_FOUND);
        }

        public async Task NotifyUserAboutServerErrorAsync()
        {
            await this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_ERROR,
                AppResources.RES_NET_REQ_SERVER_ERROR);
        }

        public async Task NotifyUserAboutGeneralErrorAsync()
        {
            await this.ShowSimpleNotificationAsync(
                AppResources.RES_CMN_ERROR,
                AppResources.RES_NET_REQ_GENERAL_ERROR);
        }
    }
}
