/*
 * Builds a POST whose data travels only in the query string: the address from the Email property
 * and the UI language. No body is overridden here, so the JSON content type is set without this
 * class supplying any body.
 */
using System.Globalization;
using System.Net.Http;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Login
{
    public class SendEmailHttpRequest : BaseHttpRequest, ISendEmailRequest
    {
        private readonly IConfigService _ConfigService;
        public string Email { get; set; }

        public SendEmailHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;

            HttpRequest.Method = HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }

        protected override string GetUrlInternal()
        {
            var baseDomain = _ConfigService.GetValue(NetworkServicesConsts.BaseUrl);
            var routePath = _ConfigService.GetValue(NetworkServicesConsts.SendEmailEndpoint);

            var url = routePath.AddUrlParameter(UrlParameterConsts.Email, Email)
                    .AddUrlParameter(UrlParameterConsts.Lang, CultureInfo.CurrentCulture.TwoLetterISOLanguageName);

            return baseDomain.CombineUri(url);
        }
    }
}
