/*
 * Gateway request that applies a premium code string for a device id.
 */
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.PremiumCode
{
	public interface IUsePremiumCodeRequest : IRequest
	{
		void SetDeviceId(string deviceId);
		void SetPremiumCode(string code);
	}
}
