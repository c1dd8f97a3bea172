/*
 * Builds the request that lists a device's notifications. SetDeviceId stores the id, and
 * GetUrlInternal joins the configured base URL and notifications route, then appends the id as the
 * device id query parameter. The constructor sets neither the method nor the content type, so both
 * come from BaseHttpRequest.
 */
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Notifications
{
    /// <summary>
    /// Lists all notifications for a device.
    /// </summary>
    public class GetNotificationHttpRequest : BaseHttpRequest, IGetNotificationsRequest
    {
        private readonly IConfigService _configService;
        /// <summary>
        /// Null until SetDeviceId is called.
        /// </summary>
        private string _deviceId;

        public GetNotificationHttpRequest(IConfigService configService)
        {
            _configService = configService;
        }

        protected override string GetUrlInternal()
        {
            return _configService.GetValue(NetworkServicesConsts.BaseUrl)
                .CombineUri(_configService.GetValue(NetworkServicesConsts.GetAllNotificationsEndpoint))
                .AddUrlParameter(UrlParameterConsts.DeviceId, _deviceId);
        }

        public void SetDeviceId(string id)
        {
            _deviceId = id;
        }
    }
}
