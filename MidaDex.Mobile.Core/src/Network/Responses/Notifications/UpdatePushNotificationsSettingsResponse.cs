/*
 * Untyped gateway response for IUpdatePushNotificationsSettingsResponse that has no result object.
 */
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Notifications
{
    public class UpdatePushNotificationsSettingsResponse : BaseHttpResponse, IUpdatePushNotificationsSettingsResponse
    {
    }
}
