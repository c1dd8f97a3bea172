/*
 * Builds the JSON POST that registers a user, adding the unit format and whether the app is the
 * pro version as query parameters. Both values are fetched from their services each time the URL
 * is built rather than stored, so they reflect the settings at send time. Any UserData body comes
 * from the generic base request.
 */
using System.Net.Http;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.User
{
    public class AddUserHttpRequest : BaseHttpRequest<UserData>, IAddUserRequest
    {
        private readonly IConfigService _ConfigService;
        private readonly IUnitsFormatService _UnitsFormatService;
        private readonly IProVersionHelperService _ProVersionHelperService;

        public AddUserHttpRequest(IConfigService configService, IUnitsFormatService unitsFormatService,
            IProVersionHelperService proVersionHelperService)
        {
            _ConfigService = configService;
            _UnitsFormatService = unitsFormatService;
            _ProVersionHelperService = proVersionHelperService;

            HttpRequest.Method = HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }

        protected override string GetUrlInternal()
        {
            // Joins base and route, then appends units, then the premium flag; each step works on
            // the string the previous one returned.
            return _ConfigService.GetValue(NetworkServicesConsts.BaseUrl)
                .CombineUri(_ConfigService.GetValue(NetworkServicesConsts.RegisterUserEndpoint))
                .AddUrlParameter(UrlParameterConsts.Units, _UnitsFormatService.GetUnitFormat())
                .AddUrlParameter(UrlParameterConsts.PremiumUser, _ProVersionHelperService.IsProVersion());
        }
    }
}
