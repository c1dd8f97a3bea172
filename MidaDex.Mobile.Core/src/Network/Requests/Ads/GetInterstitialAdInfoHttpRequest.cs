/*
 * Builds the GET URL for the launch ad from the configured base URL and endpoint, with the quality
 * set through SetQuality added as a query parameter.
 */
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Ads
{
    /// <summary>
    /// Fetches the full-screen ad shown at launch for the device's ad quality.
    /// </summary>
    public class GetInterstitialAdInfoHttpRequest : BaseHttpRequest, IGetInterstitialAdInfoRequest
    {
        private readonly IConfigService _configService;
        /// <summary>
        /// Holds the enum's zero value until SetQuality is called, and that value is then what the
        /// URL carries.
        /// </summary>
        private AdQuality _quality;

        public GetInterstitialAdInfoHttpRequest(IConfigService configService)
        {
            _configService = configService;
        }

        protected override string GetUrlInternal()
        {
            // ToString("D") writes the enum's number, so a member with value 2 is sent as "2", not
            // as its name.
            return _configService.GetValue(NetworkServicesConsts.BaseUrl)
                .CombineUri(_configService.GetValue(NetworkServicesConsts.InterstitialAdEndpoint))
                .AddUrlParameter(UrlParameterConsts.Quality, _quality.ToString("D"));
        }

        public void SetQuality(AdQuality quality)
        {
            _quality = quality;
        }
    }
}
