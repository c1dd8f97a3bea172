/*
 * Typed response whose payload is banner ad data, adding nothing to BaseHttpResponse<AdData>.
 */
using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Ads
{
    public class GetBannerAdInfoHttpResponse : BaseHttpResponse<AdData>, IGetBannerAdInfoResponse
    {
    }
}
