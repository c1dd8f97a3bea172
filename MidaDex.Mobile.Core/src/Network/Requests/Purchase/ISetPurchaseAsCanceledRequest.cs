/*
 * Gateway request that marks a purchase as canceled; it needs both a device id and a purchase id.
 */
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Purchase
{
	public interface ISetPurchaseAsCanceledRequest : Gateway.IRequest
	{
        void SetDeviceId(string deviceId);
        void SetPurchaseId(string purchaseId);
    }
}
