using System.Net.Http;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Services.Device;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.AddToken
{
    /// <summary>
    /// Posts the push token as JSON; the token carries no device id, so "deviceId" goes in the
    /// query as for a new field.
    /// </summary>
    public class AddTokenHttpRequest : BaseHttpRequest<TokenDto>, IAddTokenRequest
    {
        private readonly IConfigService _ConfigService;
        private readonly IDeviceInfoService _DeviceInfoService;

        public AddTokenHttpRequest(IConfigService configService, IDeviceInfoService deviceInfoService)
        {
            _ConfigService = configService;
            _DeviceInfoService = deviceInfoService;
            HttpRequest.Method = HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }

        protected override string GetUrlInternal()
        {
            return _ConfigService.GetValue(NetworkServicesConsts.BaseUrl)
                .CombineUri(_ConfigService.GetValue(NetworkServicesConsts.AddTokenEndpoint))
                .AddUrlParameter(UrlParameterConsts.DeviceId, _DeviceInfoService.GetInstallationId());
        }
    }
}
