/*
 * Turns a gateway IResponse into a sync result, offered in both a blocking and an awaitable form.
 */
using System.Threading.Tasks;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Utils
{
	public interface INetworkResponseErrorNotificationHelper
	{
		void GetSyncResultFromResponse(IResponse response);

		Task GetSyncResultFromResponseAsync(IResponse response);
	}
}
