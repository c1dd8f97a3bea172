using System;
using System.Net.Http;

namespace SydeLio.Gateway.OAuthGateway.Requests
{
    /// <summary>
    /// Asks the authorization endpoint for new tokens in exchange for the refresh token.
    /// </summary>
    public interface IGetAuthTokensRequest : IRequest
    {
        string RefreshToken { get; set; }
    }

    /// <summary>
    /// POSTs grant_type=refresh_token, form-encoded, to ConfigProvider.AuthTokensEndpoint.
    /// </summary>
    public class GetAuthTokensHttpRequest : BaseHttpRequest, IGetAuthTokensRequest
    {
        public GetAuthTokensHttpRequest()
        {
            HttpRequest.Method = HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.FormEncoded;
            HttpRequest.AcceptType = HttpConsts.HttpType.ApplicationJson;
        }

        public string RefreshToken { get; set; }

        public override string GetRequestBody()
        {
            return "grant_type=refresh_token&refresh_token=" + Uri.EscapeDataString(RefreshToken ?? string.Empty);
        }

        protected override string GetUrlInternal()
        {
            return ConfigProvider.Instance.AuthTokensEndpoint;
        }
    }
}
