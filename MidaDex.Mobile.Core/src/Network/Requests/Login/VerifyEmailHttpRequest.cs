/*
 * Builds a GET that checks an e-mail PIN. The caller fills Email and VerificationPin, and
 * GetUrlInternal adds both to the configured route as query parameters, along with the
 * installation id from IDeviceInfoService. The route is then joined to the base URL. Nothing here
 * supplies a body, so every value travels in the query string.
 */
using System.Net.Http;
using MidaDex.Mobile.Core.Services.Device;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Login
{
    /// <summary>
    /// Checks an e-mail PIN and binds it to this installation's id.
    /// </summary>
    public class VerifyEmailHttpRequest : BaseHttpRequest, IVerifyEmailRequest
    {
        private readonly IConfigService _ConfigService;
        private readonly IDeviceInfoService _DeviceInfoService;

        /// <summary>
        /// Email and VerificationPin must both be set before the URL is built, because each is
        /// passed to AddUrlParameter as is.
        /// </summary>
        public string Email { get; set; }
        public string VerificationPin { get; set; }

        public VerifyEmailHttpRequest(IConfigService configService, IDeviceInfoService deviceInfoService)
        {
            _ConfigService = configService;
            _DeviceInfoService = deviceInfoService;

            HttpRequest.Method = HttpMethod.Get;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }

        /// <summary>
        /// The installation id is read here, at URL time, rather than being stored on the request.
        /// </summary>
        protected override string GetUrlInternal()
        {
            var baseDomain = _ConfigService.GetValue(NetworkServicesConsts.BaseUrl);
            var routePath = _ConfigService.GetValue(NetworkServicesConsts.VerifyEmailEndpoint);

            // The device id comes from GetInstallationId on each URL build, not from a setter as
            // in the notification and field requests.
            var url = routePath.AddUrlParameter(UrlParameterConsts.Email, Email)
                .AddUrlParameter(UrlParameterConsts.PinCode, VerificationPin)
                .AddUrlParameter(UrlParameterConsts.DeviceId, _DeviceInfoService.GetInstallationId());

            return baseDomain.CombineUri(url);
        }
    }
}
