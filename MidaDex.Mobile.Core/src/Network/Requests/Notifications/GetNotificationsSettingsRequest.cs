/*
 * Builds a GET for a device's push notification settings. The constructor fixes the method, and
 * SetDeviceId stores the id. GetUrlInternal joins the configured base URL with the settings route
 * and adds the id as the device id query parameter. SetDeviceId has to run before the URL is
 * built, because _deviceId starts as null.
 */
using System.Net.Http;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Notifications
{
    /// <summary>
    /// GET call that reads the push notification settings for a device.
    /// </summary>
    public class GetNotificationsSettingsRequest : BaseHttpRequest, IGetNotificationsSettingsRequest
    {
        private readonly IConfigService _configService;
        private string _deviceId;

        public GetNotificationsSettingsRequest(IConfigService configService)
        {
            _configService = configService;

            // Only the method is set here, and no content type.
            HttpRequest.Method = HttpMethod.Get;
        }

        public void SetDeviceId(string id)
        {
            _deviceId = id;
        }

        protected override string GetUrlInternal()
        {
            return _configService.GetValue(NetworkServicesConsts.BaseUrl)
                .CombineUri(_configService.GetValue(NetworkServicesConsts.GetPushNotificationsSettingsEndpoint))
                .AddUrlParameter(UrlParameterConsts.DeviceId, _deviceId);
        }
    }
}
