/*
 * Gateway request asking about an earlier purchase; it needs both a device id and a purchase id.
 */
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Purchase
{
	public interface IPurchasedInThePastRequest : Gateway.IRequest
	{
        void SetDeviceId(string deviceId);
        void SetPurchaseId(string purchaseId);
    }
}
