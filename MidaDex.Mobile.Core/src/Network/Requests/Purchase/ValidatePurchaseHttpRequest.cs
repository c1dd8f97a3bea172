/*
 * Builds a JSON POST that submits a purchase for validation, with the device id and purchase id in
 * the query string. The class derives from BaseHttpRequest<PurchaseDto> and has no body code of
 * its own, so any body comes from that generic base; the two setters must be called before the URL
 * is built.
 */
using System.Net.Http;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;

namespace MidaDex.Mobile.Core.Network.Requests.Purchase
{
    public class ValidatePurchaseHttpRequest : BaseHttpRequest<PurchaseDto>, IValidatePurchaseRequest
    {
        private readonly IConfigService _ConfigService;
        private string _DeviceId;
        private string _PurchaseId;

        public ValidatePurchaseHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;

            HttpRequest.Method = HttpMethod.Post;
            HttpRequest.ContentType = "application/json";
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
            var routePath = _ConfigService.GetValue("NetworkServicesConsts.ValidatePurchaseEndpoint");

            // The base address and route are joined first, then deviceId and purchaseId are
            // appended in that order, each result assigned back to url.
            var url = baseDomain.CombineUri(routePath);

            url = url.AddUrlParameter("deviceId", _DeviceId);
            url = url.AddUrlParameter("purchaseId", _PurchaseId);
            return url;
        }
    }
}
