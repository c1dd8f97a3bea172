/*
 * Gateway response for IGetNotificationsSettingsResponse carrying one PushNotificationSettingsDto
 * result.
 */
using MidaDex.Mobile.Core.Model.Settings.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Notifications
{
    public class GetNotificationsSettingsResponse : BaseHttpResponse<PushNotificationSettingsDto>, IGetNotificationsSettingsResponse
    {

    }
}
