using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Ads
{
	/// <summary>
	/// Typed answer of GetBannerAdInfoHttpResponse; Result holds the AdData.
	/// </summary>
	public interface IGetBannerAdInfoResponse : IResponse<AdData>
	{
	}
}
