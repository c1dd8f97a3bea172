/*
 * Builds a JSON POST that updates a device's push notification settings. The payload type,
 * PushNotificationSettingsDto, is the generic argument of BaseHttpRequest, and this class adds no
 * body code of its own. GetUrlInternal joins the configured base URL and update route and appends
 * the device id set by SetDeviceId. As a result, the device is named in the URL and the settings
 * are sent in the body.
 */
using System.Net.Http;
using MidaDex.Mobile.Core.Model.Settings.Dto;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Notifications
{
    /// <summary>
    /// POSTs PushNotificationSettingsDto as JSON for the device given in the query.
    /// </summary>
    public class UpdatePushNotificationsSettingsRequest : BaseHttpRequest<PushNotificationSettingsDto>, IUpdatePushNotificationsSettingsRequest
    {
        private readonly IConfigService _configService;
        /// <summary>
        /// Null until SetDeviceId is called, and passed to AddUrlParameter unchanged.
        /// </summary>
        private string _deviceId;

        public UpdatePushNotificationsSettingsRequest(IConfigService configService)
        {
            _configService = configService;

            HttpRequest.Method = HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }

        protected override string GetUrlInternal()
        {
            return _configService.GetValue(NetworkServicesConsts.BaseUrl)
                .CombineUri(_configService.GetValue(NetworkServicesConsts.UpdatePushNotificationsSettingsEndpoint))
                .AddUrlParameter(UrlParameterConsts.DeviceId, _deviceId);
        }

        public void SetDeviceId(string id)
        {
            _deviceId = id;
        }
    }
}
