/*
 * Builds the records request for every field of one device. SetDeviceId stores the id string, and
 * GetUrlInternal joins the configured base URL and route, then appends that string as the device
 * id query parameter.
 */
using System.Net.Http;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldsRecords
{
    /// <summary>
    /// Gets the field records for every field tied to a device.
    /// </summary>
    public class GetFieldsRecordsRequest : BaseHttpRequest, IGetFieldsRecordsRequest
    {
        private readonly IConfigService _configService;
        /// <summary>
        /// Null until SetDeviceId is called, and handed to AddUrlParameter unchanged, with no
        /// check.
        /// </summary>
        private string _deviceId;

        public GetFieldsRecordsRequest(IConfigService configService)
        {
            _configService = configService;

            // No method is set, so the HTTP method is BaseHttpRequest's default.
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }

        protected override string GetUrlInternal()
        {

            var apiUrl = _configService.GetValue(NetworkServicesConsts.BaseUrl);

            var routePath = _configService.GetValue(NetworkServicesConsts.GetFieldsRecordsEndpoint);

            return apiUrl.CombineUri(routePath).AddUrlParameter(UrlParameterConsts.DeviceId, _deviceId);
        }

        public void SetDeviceId(string id)
        {
            _deviceId = id;
        }
    }
}
