/*
 * Builds a POST that marks a purchase as canceled for a device, with the device id and purchase id
 * sent only in the query string and no body or content type. The setters store the values and
 * GetUrlInternal reads them later, so both must be called before the URL is built.
 */
using System.Net.Http;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Purchase
{
    public class SetPurchaseAsCanceledHttpRequest : BaseHttpRequest, ISetPurchaseAsCanceledRequest
    {
        private readonly IConfigService _ConfigService;
        private string _DeviceId;
        private string _PurchaseId;

        public SetPurchaseAsCanceledHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;

            HttpRequest.Method = HttpMethod.Post;
        }

        public void SetDeviceId(string deviceId)
        {
            _DeviceId = deviceId;
        }

        public void SetPurchaseId(string purchaseId)
        {
            _PurchaseId = purchaseId;
        }

        protected override string GetUrlInternal()
        {
            var baseDomain = _ConfigService.GetValue("NetworkServicesConsts.BaseUrl");
            var routePath = _ConfigService.GetValue("NetworkServicesConsts.SetPurchaseAsCanceledEndpoint");

            var url = baseDomain.CombineUri(routePath);

            // deviceId is added first and purchaseId second; a setter left uncalled leaves its
            // field null when this runs.
            url = url.AddUrlParameter("deviceId", _DeviceId);
            url = url.AddUrlParameter("purchaseId", _PurchaseId);
            return url;
        }
    }
}
