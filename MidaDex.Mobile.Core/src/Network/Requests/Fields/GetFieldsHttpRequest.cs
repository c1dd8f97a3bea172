/*
 * Builds a request for the fields of one device. SetDeviceId stores a device id string, and
 * GetUrlInternal appends it as the DeviceId parameter.
 */
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Fields
{
    public class GetFieldsHttpRequest : BaseHttpRequest, IGetFieldsRequest
    {
        private readonly IConfigService _configService;
        /// <summary>
        /// Unlike AddFieldHttpRequest, the device id comes from the caller instead of the device
        /// info service. It stays null until SetDeviceId runs.
        /// </summary>
        private string _deviceId;

        public GetFieldsHttpRequest(IConfigService configService)
        {
            _configService = configService;
        }

        protected override string GetUrlInternal()
        {
            return _configService.GetValue(NetworkServicesConsts.BaseUrl)
                .CombineUri(_configService.GetValue(NetworkServicesConsts.GetFieldsEndpoint))
                .AddUrlParameter(UrlParameterConsts.DeviceId, _deviceId);
        }

        public void SetDeviceId(string deviceId)
        {
            _deviceId = deviceId;
        }
    }
}
