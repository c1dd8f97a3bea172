/*
 * Gateway request to list notifications, scoped by a device id string.
 */
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Notifications
{
	public interface IGetNotificationsRequest : IRequest
	{
		void SetDeviceId(string id);
	}
}
