/*
 * Builds a POST that redeems a premium code for a device, carrying both values only as query
 * parameters; no content type or body is set. SetDeviceId and SetPremiumCode store the values,
 * which are read only when the URL is built, so both should be called before the request goes out.
 */
using System.Net.Http;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.PremiumCode
{
    public class UsePremiumCodeHttpRequest : BaseHttpRequest, IUsePremiumCodeRequest
    {
        private readonly IConfigService _configService;
        private string _deviceId;
        private string _premiumCode;

        public UsePremiumCodeHttpRequest(IConfigService configService)
        {
            _configService = configService;

            HttpRequest.Method = HttpMethod.Post;
        }

        protected override string GetUrlInternal()
        {
            var baseDomain = _configService.GetValue("NetworkServicesConsts.BaseUrl");
            var routePath = _configService.GetValue("NetworkServicesConsts.UsePremiumCodeEndpoint");

            var url = baseDomain.CombineUri(routePath);

            // The device id is appended before the code, so the query string lists deviceId first
            // and code second.
            url = url.AddUrlParameter("deviceId", _deviceId);
            url = url.AddUrlParameter("code", _premiumCode);
            return url;
        }

        public void SetDeviceId(string deviceId)
        {
            _deviceId = deviceId;
        }

        public void SetPremiumCode(string code)
        {
            _premiumCode = code;
        }
    }
}
