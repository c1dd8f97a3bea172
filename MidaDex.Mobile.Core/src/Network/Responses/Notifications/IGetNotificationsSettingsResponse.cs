using MidaDex.Mobile.Core.Model.Settings.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Notifications
{
	/// <summary>
	/// Typed answer of GetNotificationsSettingsResponse; Result holds the PushNotificationSettingsDto.
	/// </summary>
	public interface IGetNotificationsSettingsResponse : IResponse<PushNotificationSettingsDto>
	{
	}
}
