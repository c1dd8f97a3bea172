/*
 * Lets any IResponse report its own error through the helper. The static constructor resolves the
 * helper once from the MvvmCross container, together with the main-thread dispatcher, on the first
 * use of this class.
 */
using SydeLio.Gateway;
using MvvmCross;
using MvvmCross.Base;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Network.Utils
{
    public static class NetworkResponseErrorNotificationHelperExtensions
    {
        private static readonly INetworkResponseErrorNotificationHelper _ErrorNotificationHelper;

        private static readonly IMvxMainThreadAsyncDispatcher _Dispatcher;

        static NetworkResponseErrorNotificationHelperExtensions()
        {
            _ErrorNotificationHelper = Mvx.Resolve<INetworkResponseErrorNotificationHelper>();
            _Dispatcher = Mvx.Resolve<IMvxMainThreadAsyncDispatcher>();
        }

        public static void NotifyUserAboutResponseError(this IResponse response)
        {
            // Queues the check on the main thread and returns without waiting; the dispatcher's
            // task is not awaited, so its completion and errors are not seen here.
            _Dispatcher.ExecuteOnMainThreadAsync(() =>
            {
                _ErrorNotificationHelper?.GetSyncResultFromResponse(response);
            });
        }

        /// <summary>
        /// Unlike the method above, this awaits the check on the current thread, with no
        /// main-thread dispatch.
        /// </summary>
        public static async Task NotifyUserAboutResponseErrorAsync(this IResponse response)
        {
            if (_ErrorNotificationHelper != null)
            {
                await _ErrorNotificationHelper.GetSyncResultFromResponseAsync(response);
            }
        }
    }
}
