using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Ads
{
    /// <summary>
    /// Fetches the banner ad of one page for the device's ad quality.
    /// </summary>
    public class GetBannerAdInfoHttpRequest : BaseHttpRequest, IGetBannerAdInfoRequest
    {
        private readonly IConfigService _configService;
        private string _page;
        private AdQuality _quality;

        public GetBannerAdInfoHttpRequest(IConfigService configService)
        {
            _configService = configService;
        }

        protected override string GetUrlInternal()
        {
            // The quality is sent as its number, as the partners request does.
            return _configService.GetValue(NetworkServicesConsts.BaseUrl)
                .CombineUri(_configService.GetValue(NetworkServicesConsts.BannerAdsEndpoint))
                .AddUrlParameter(UrlParameterConsts.PageName, _page)
                .AddUrlParameter(UrlParameterConsts.Quality, _quality.ToString("D"));
        }

        public void SetPage(string page)
        {
            _page = page;
        }

        public void SetAdQuality(AdQuality quality)
        {
            _quality = quality;
        }
    }
}
