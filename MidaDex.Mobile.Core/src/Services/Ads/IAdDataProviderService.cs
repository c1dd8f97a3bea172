/*
 * Provides banner and interstitial ad data as IAdData; the banner view model name is optional and
 * defaults to null.
 */
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model;

namespace MidaDex.Mobile.Core.Services.Ads
{
	public interface IAdDataProviderService
	{
        Task<IAdData> GetBannerAdData(string viewModelName = null);
        Task<IAdData> GetInterstitialAdData();
	}
}
