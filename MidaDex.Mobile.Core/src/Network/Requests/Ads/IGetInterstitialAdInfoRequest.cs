/*
 * Gateway request for interstitial ad info, set up with an AdQuality.
 */
using MidaDex.Mobile.Core.Model.Enums;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Ads
{
	public interface IGetInterstitialAdInfoRequest : IRequest
	{
		void SetQuality(AdQuality quality);
	}
}
