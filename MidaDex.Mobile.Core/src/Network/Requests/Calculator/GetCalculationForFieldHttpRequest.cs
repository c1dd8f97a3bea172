/*
 * Sends a POST with JSON content to the configured calculation endpoint. The URL is read from the
 * config service each time it is built and carries no query parameters.
 */
using System.Net.Http;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Calculator
{
    /// <summary>
    /// Posts the calculator criteria as JSON; the field id travels in the body.
    /// </summary>
    public class GetCalculationForFieldHttpRequest : BaseHttpRequest<CalculatorData>, IGetCalculationForFieldHttpRequest
    {
        private readonly IConfigService _ConfigService;

        public GetCalculationForFieldHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;
            HttpRequest.Method = HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }

        protected override string GetUrlInternal()
        {
            // The address is the same for every field; only the payload tells fields apart.
            return _ConfigService.GetValue(NetworkServicesConsts.BaseUrl)
                .CombineUri(_ConfigService.GetValue(NetworkServicesConsts.GetCalculationForFieldEndpoint));
        }
    }
}
