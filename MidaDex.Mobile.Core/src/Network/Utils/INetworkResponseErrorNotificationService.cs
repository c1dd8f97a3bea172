/*
 * Async user notifications, one for each failure kind: parsing, no connection, not found, server
 * and general errors.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Network.Utils
{
	public interface INetworkResponseErrorNotificationService
	{
		Task NotifyUserAboutParsingErrorAsync();
		Task NotifyUserThatThereIsNoConnectionAsync();
		Task NotifyUserAboutNotFoundErrorAsync();
		Task NotifyUserAboutServerErrorAsync();
		Task NotifyUserAboutGeneralErrorAsync();
	}
}
