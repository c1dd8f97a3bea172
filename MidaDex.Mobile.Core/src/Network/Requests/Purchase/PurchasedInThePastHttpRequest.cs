/*
 * Builds a GET that asks whether a given purchase was made before on a device, passing the device
 * id and purchase id as query parameters. The two setters just store the values; GetUrlInternal
 * reads them when the URL is generated, so they must be set beforehand, in either order.
 */
using System.Net.Http;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Purchase
{
    public class PurchasedInThePastHttpRequest : BaseHttpRequest, IPurchasedInThePastRequest
    {
        private readonly IConfigService _configService;
        private string _deviceId;
        private string _purchaseId;

        public PurchasedInThePastHttpRequest(IConfigService configService)
        {
            _configService = configService;

            HttpRequest.Method = HttpMethod.Get;
        }

        public void SetDeviceId(string deviceId)
        {
            _deviceId = deviceId;
        }

        public void SetPurchaseId(string purchaseId)
        {
            _purchaseId = purchaseId;
        }

        protected override string GetUrlInternal()
        {
            var baseDomain = _configService.GetValue("NetworkServicesConsts.BaseUrl");
            var routePath = _configService.GetValue("NetworkServicesConsts.PurchasedInThePastEndpoint");

            var url = baseDomain.CombineUri(routePath);

            // Each AddUrlParameter result is assigned back to url, so the parameters accumulate in
            // order: deviceId, then purchaseId.
            url = url.AddUrlParameter("deviceId", _deviceId);
            url = url.AddUrlParameter("purchaseId", _purchaseId);
            return url;
        }
    }
}
