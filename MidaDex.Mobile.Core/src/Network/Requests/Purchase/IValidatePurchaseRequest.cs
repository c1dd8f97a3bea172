/*
 * Purchase validation request that takes a PurchaseDto payload together with device and purchase
 * ids; it lists the gateway request interface both directly and through IRequest<PurchaseDto>.
 */
using MidaDex.Mobile.Core.Model.Dto;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Purchase
{
	public interface IValidatePurchaseRequest : IRequest<PurchaseDto>, Gateway.IRequest
	{
        void SetDeviceId(string deviceId);
        void SetPurchaseId(string purchaseId);
	}
}
