/*
 * Typed request whose payload is a PushNotificationSettingsDto, scoped by a device id string.
 */
using MidaDex.Mobile.Core.Model.Settings.Dto;

namespace MidaDex.Mobile.Core.Network.Requests.Notifications
{
	public interface IUpdatePushNotificationsSettingsRequest : IRequest<PushNotificationSettingsDto>
    {
	    void SetDeviceId(string id);
	}
}
