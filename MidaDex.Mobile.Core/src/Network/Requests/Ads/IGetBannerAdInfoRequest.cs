/*
 * Gateway request for banner ad info, parameterized by a page name and an AdQuality.
 */
using MidaDex.Mobile.Core.Model.Enums;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Ads
{
	public interface IGetBannerAdInfoRequest : IRequest
	{
		void SetPage(string page);
		void SetAdQuality(AdQuality quality);
	}
}
