/*
 * Asks the server about store purchases for this installation. It can validate a purchase token
 * and order id, check whether a purchase id was bought before, and mark a purchase as canceled.
 * Each method builds one gateway request stamped with the installation id and sends it. The HTTP
 * status then becomes a three-state answer: true for 200, false for 204, and null for any other
 * status or when there is no HttpResponseMessage. Callers must read null as unknown, not as no.
 */
using MidaDex.Mobile.Core.Network.Requests.Purchase;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Device;
using SydeLio.Gateway;
using System.Net.Http;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Dto;

namespace MidaDex.Mobile.Core.Services
{
    public class PurchaseInformationService : IPurchaseInformationService
    {
        private readonly IGateway _Gateway;
        private readonly IDeviceInfoService _DeviceInfoService;
        
        public PurchaseInformationService(
            IGateway gateway, 
            IDeviceInfoService deviceInfoService)
        {
            _Gateway = gateway;
            _DeviceInfoService = deviceInfoService;
        }

        /// <summary>
        /// The token and order id travel in a PurchaseDto payload, while the subscription id is set
        /// as the purchase id. For example, a 200 reply gives true, 204 gives false and 404 gives
        /// null.
        /// </summary>
        public async Task<bool?> ValidatePurchase(string token, string orderId, string subscriptionId)
        {
            var request = _Gateway.Builder.Create<IValidatePurchaseRequest>()
                .With(x => x.SetPayload(
                    new PurchaseDto{PurchaseToken = token, OrderId = orderId}))
                .And(x => x.SetPurchaseId(subscriptionId))
                .And(x => x.SetDeviceId(_DeviceInfoService.GetInstallationId()))
                .Build();

            var response = await _Gateway.MakeRequestAsync<IRawResponse>(request);

            // The type pattern also screens out replies that carry no HTTP message; those fall
            // through to null.
            if (response.ProtocolResponse is HttpResponseMessage p)
            {
                if (p.StatusCode == System.Net.HttpStatusCode.OK)
                    return true;

                if (p.StatusCode == System.Net.HttpStatusCode.NoContent)
                    return false;
            }

            return null;
        }

        /// <summary>
        /// No payload is sent here; only the installation id and the purchase id identify the
        /// query.
        /// </summary>
        public async Task<bool?> PurchasedInThePast(string purchaseId)
        {
            var request = _Gateway.Builder.Create<IPurchasedInThePastRequest>()
                .With(x => x.SetDeviceId(_DeviceInfoService.GetInstallationId()))
                .And(x => x.SetPurchaseId(purchaseId))
                .Build();

            var response = await _Gateway.MakeRequestAsync<IRawResponse>(request);

            if (response.ProtocolResponse is HttpResponseMessage p)
            {
                if (p.StatusCode == System.Net.HttpStatusCode.OK)
                    return true;

                if (p.StatusCode == System.Net.HttpStatusCode.NoContent)
                    return false;
            }
                    
            return null;
        }

        /// <summary>
        /// Uses the same status mapping as the other two methods, so 200 means the server accepted
        /// the cancellation.
        /// </summary>
        public async Task<bool?> SetPurchaseAsCanceled(string purchaseId)
        {
            var request = _Gateway.Builder.Create<ISetPurchaseAsCanceledRequest>()
                .With(x => x.SetDeviceId(_DeviceInfoService.GetInstallationId()))
                .And(x => x.SetPurchaseId(purchaseId))
                .Build();

            var response = await _Gateway.MakeRequestAsync<IRawResponse>(request);

            if (response.ProtocolResponse is HttpResponseMessage p)
            {
                if (p.StatusCode == System.Net.HttpStatusCode.OK)
                    return true;

                if (p.StatusCode == System.Net.HttpStatusCode.NoContent)
                    return false;
            }

            return null;
        }
        
    }
}
