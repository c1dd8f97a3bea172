/*
 * Turns a failed gateway response into one notice for the user, choosing the kind from the error's
 * exception type or from the HTTP status. The checks run in a fixed order: parsing error, lost
 * connection, HTTP response, then a general fallback. The first match returns, so a response
 * triggers at most one notice, and a successful response triggers none.
 */
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Utils
{
    public class NetworkResponseErrorNotificationHelper : INetworkResponseErrorNotificationHelper
    {
        private readonly INetworkResponseErrorNotificationService _ErrorNotificationService;

        public NetworkResponseErrorNotificationHelper(INetworkResponseErrorNotificationService errorNotificationService)
        {
            _ErrorNotificationService = errorNotificationService;
        }

        /// <summary>
        /// Fire-and-forget wrapper: because it is async void, the caller cannot await it, and an
        /// exception from the notification service is raised on the synchronization context instead
        /// of being returned to the caller.
        /// </summary>
        public async void GetSyncResultFromResponse(IResponse response)
        {
            await GetSyncResultFromResponseAsync(response);
        }

        public async Task GetSyncResultFromResponseAsync(IResponse response)
        {
            if (response.IsOk)
            {
                return;
            }

            // This is an exact type comparison, not an is check, so an exception class derived
            // from one of the listed types does not match here and falls through to the later
            // checks.
            if (response.Error != null && response.Error.GetType() == typeof(ResponseParsingException))
            {
                await _ErrorNotificationService.NotifyUserAboutParsingErrorAsync();
                return;
            }
            if (response.Error != null && (response.Error.GetType() == typeof(WebException) || response.Error.GetType() == typeof(NotConnectedException) || response.Error.GetType() == typeof(HttpRequestException)))
            {
                await _ErrorNotificationService.NotifyUserThatThereIsNoConnectionAsync();
                return;
            }
            // Reached only when the error is none of the listed types. A 404 gets the not-found
            // notice, and every other status gets the server-error notice.
            if (response.ProtocolResponse != null && response.ProtocolResponse.GetType() ==
                typeof(HttpResponseMessage))
            {
                if (((HttpResponseMessage)response.ProtocolResponse).StatusCode == HttpStatusCode.NotFound)
                {
                    await _ErrorNotificationService.NotifyUserAboutNotFoundErrorAsync();
                    return;
                }
                await _ErrorNotificationService.NotifyUserAboutServerErrorAsync();
                return;
            }

            // Handles responses with no matching error and no HttpResponseMessage, for example a
            // null ProtocolResponse.
            await _ErrorNotificationService.NotifyUserAboutGeneralErrorAsync();
        }
    }
}
