/*
 * Typed response carrying interstitial ad data as AdData, with no members beyond the generic base.
 */
using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Ads
{
    public class GetInterstitialAdInfoResponse : BaseHttpResponse<AdData>, IGetInterstitialAdInfoResponse
    {
    }
}
