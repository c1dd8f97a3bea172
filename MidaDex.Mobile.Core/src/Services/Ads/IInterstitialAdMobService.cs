/*
 * Shows an interstitial ad built from AdMobData.
 */
using MidaDex.Mobile.Core.Model;

namespace MidaDex.Mobile.Core.Services.Ads
{
	public interface IInterstitialAdMobService
	{
		void ShowAd(AdMobData adData);
	}
}
