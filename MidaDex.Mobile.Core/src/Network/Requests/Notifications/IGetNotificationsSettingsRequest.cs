/*
 * Gateway request to read notification settings, scoped by a device id string.
 */
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Notifications
{
	public interface IGetNotificationsSettingsRequest : IRequest
	{
		void SetDeviceId(string id);
	}
}
