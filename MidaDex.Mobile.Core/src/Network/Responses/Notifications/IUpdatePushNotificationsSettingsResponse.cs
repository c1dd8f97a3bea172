using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Notifications
{
	/// <summary>
	/// Answer of UpdatePushNotificationsSettingsResponse; only IsOk and Error are read.
	/// </summary>
	public interface IUpdatePushNotificationsSettingsResponse : IResponse
	{
	}
}
