/*
 * Gateway request to list partners, set up with an AdQuality.
 */
using MidaDex.Mobile.Core.Model.Enums;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Partners
{
	public interface IGetPartnersRequest : Gateway.IRequest
	{
		void SetAdQuality(AdQuality quality);
	}
}
