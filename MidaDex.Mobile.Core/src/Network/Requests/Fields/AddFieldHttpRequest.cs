/*
 * Builds a JSON POST that creates a field, typed on Field through the generic base. This class
 * stores no payload and has no setter; any Field data sent is handled by the generic base. The URL
 * is tied to the device: each build asks the device info service for the installation id and adds
 * it as the DeviceId parameter.
 */
using System.Net.Http;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Services.Device;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Fields
{
    public class AddFieldHttpRequest : BaseHttpRequest<Field>, IAddFieldRequest
    {
        private readonly IConfigService _ConfigService;
        private readonly IDeviceInfoService _DeviceInfoService;

        public AddFieldHttpRequest(IConfigService configService, IDeviceInfoService deviceInfoService)
        {
            _ConfigService = configService;
            _DeviceInfoService = deviceInfoService;
            HttpRequest.Method = HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }
        
        protected override string GetUrlInternal()
        {
            // Fetched on every URL build rather than once in the constructor.
            var installationId = _DeviceInfoService.GetInstallationId();
            
            return _ConfigService.GetValue(NetworkServicesConsts.BaseUrl)
                .CombineUri(_ConfigService.GetValue(NetworkServicesConsts.AddFieldEndpoint))
                .AddUrlParameter(UrlParameterConsts.DeviceId, installationId);
        }
    }
}
