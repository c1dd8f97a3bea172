/*
 * Supplies banner and interstitial ad data. It asks the server first and falls back to AdMob ad
 * ids when the request fails or the server names AdMob. Banner results are cached per view model
 * name for the service's lifetime, while interstitial data is fetched on every call. Device ad
 * quality is read once in the constructor and sent with each request.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Extensions;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Network;
using MidaDex.Mobile.Core.Network.Requests.Ads;
using MidaDex.Mobile.Core.Network.Responses.Ads;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Services.Ads
{
    public class AdDataProviderService : IAdDataProviderService
    {
	    private readonly IAdMobDataProviderService _adMobDataProviderService;
		private readonly IGateway _gateway;
	    private readonly Device.DeviceInfo _deviceInfo;
	    /// <summary>
	    /// Keyed by view model name, with the empty string standing for a null name; entries are
	    /// never removed.
	    /// </summary>
	    private readonly IDictionary<string, IAdData> _cache = new Dictionary<string, IAdData>();
	    
	    public AdDataProviderService(IAdMobDataProviderService adMobDataProviderService, Device.IDeviceInfoService deviceInfoService, IGateway gateway)
	    {
		    _adMobDataProviderService = adMobDataProviderService;
			_gateway = gateway;
			_deviceInfo = deviceInfoService.GetDeviceInfo();
	    }

	    public async Task<IAdData> GetBannerAdData(string viewModelName = null)
		{
			string cacheKey = viewModelName ?? string.Empty;

			if (_cache.ContainsKey(cacheKey))
				return _cache[cacheKey];
			
			string page = GetPageFromViewModel(viewModelName);

			AdData adData = await GetAdDataFromServer(page);

			// The AdMob fallback is cached too, so a failed server request is not retried for this
			// name.
			if (adData == null || adData.AdType == AdType.AdMob)
			{
				var adMobData = new AdMobData(_adMobDataProviderService.GetAdIdForPage(page));
				_cache[cacheKey] = adMobData;
				return adMobData;
			}

			_cache[cacheKey] = adData;
			return adData;
	    }

	    public async Task<IAdData> GetInterstitialAdData()
		{
			AdData adData = await GetInterstitialAdDataFromServer();

			if (adData == null || adData.AdType == AdType.AdMob)
			{
				return new AdMobData(_adMobDataProviderService.GetInterstitialAdId());
			}

			return adData;
	    }

	    private static string GetPageFromViewModel(string viewModelName)
	    {
			// Example: "FieldsViewModel" becomes "FieldsPage". An empty name, or one not ending in
			// ViewModel, gives null, and that null is still sent as the page. Replace swaps every
			// occurrence of ViewModel, not just the suffix.
			if (string.IsNullOrEmpty(viewModelName) || !viewModelName.EndsWith("ViewModel"))
			    return null;

		    return viewModelName.Replace("ViewModel", "Page");
	    }

		private async Task<AdData> GetAdDataFromServer(string page)
		{
			IGetBannerAdInfoRequest request = _gateway.Builder.Create<IGetBannerAdInfoRequest>()
				.With(x => x.SetAdQuality(_deviceInfo.GetAdQuality()))
				.And(x => x.SetPage(page))
				.Build();

			IGetBannerAdInfoResponse response = await _gateway.MakeRequestAsync<IGetBannerAdInfoResponse>(request);
			// A failed response gives null, which both callers treat the same as an AdMob answer.
			return response.IsOk ? response.Result : null;
		}

		private async Task<AdData> GetInterstitialAdDataFromServer()
		{
			IGetInterstitialAdInfoRequest request = _gateway.Builder.Create<IGetInterstitialAdInfoRequest>()
				.With(x => x.SetQuality(_deviceInfo.GetAdQuality()))
				.Build();

			IGetInterstitialAdInfoResponse response = await _gateway.MakeRequestAsync<IGetInterstitialAdInfoResponse>(request);
			return response.IsOk ? response.Result : null;
		}
    }
}
