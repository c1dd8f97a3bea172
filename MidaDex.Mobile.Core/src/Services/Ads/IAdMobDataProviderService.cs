/*
 * Looks up ad unit ids: one per page name, and one for interstitials.
 */
using MidaDex.Mobile.Core.Model;

namespace MidaDex.Mobile.Core.Services.Ads
{
	public interface IAdMobDataProviderService
	{
        string GetAdIdForPage(string page);
        string GetInterstitialAdId();
    }
}
