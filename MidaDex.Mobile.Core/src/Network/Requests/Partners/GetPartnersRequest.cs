/*
 * Builds the request for partner entries filtered by ad quality, which is passed as a query
 * parameter after SetAdQuality stores it. The HTTP method is never set here, so it keeps the base
 * request's default.
 */
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Partners
{
    public class GetPartnersRequest : BaseHttpRequest, IGetPartnersRequest
    {
        private readonly IConfigService _configService;
        private AdQuality _quality;

        public GetPartnersRequest(IConfigService configService)
        {
            _configService = configService;
        }

        protected override string GetUrlInternal()
        {
            var baseDomain = _configService.GetValue(NetworkServicesConsts.BaseUrl);
            var routePath = _configService.GetValue(NetworkServicesConsts.GetPartners);

            var url = baseDomain.CombineUri(routePath);
            // Format "D" writes the enum's numeric value rather than its name, so a member defined
            // as 2 is sent as 2.
            url = url.AddUrlParameter(UrlParameterConsts.Quality, _quality.ToString("D"));
            return url;
        }

        public void SetAdQuality(AdQuality quality)
        {
            _quality = quality;
        }
    }
}
