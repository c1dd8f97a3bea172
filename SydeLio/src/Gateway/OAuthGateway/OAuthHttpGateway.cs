/*
 * Adds the stored access token as a bearer header and, on a 401, refreshes the tokens and sends
 * the request once more. The tokens come from ConfigProvider.Instance.AuthTokenService and are
 * read again on each request. The refresh request goes through the base gateway directly, so it is
 * never retried itself. A failed refresh clears the tokens and calls the configured failure
 * handler.
 */
using Plugin.Connectivity.Abstractions;

namespace SydeLio.Gateway.OAuthGateway
{
    using Creational;
    using Requests;
    using Responses;
    using System.Net;
    using System.Net.Http;
    using System.Threading.Tasks;

    /// <summary>
    /// HTTP gateway that sends the access token as a bearer token. On a 401 it refreshes the
    /// tokens once and repeats the request; when the refresh fails the tokens are cleared and
    /// ConfigProvider.OAuthAuthorizationFailedHandler is called.
    /// </summary>
    public class OAuthHttpGateway : HttpGateway
    {
        public OAuthHttpGateway(IServiceLocator serviceLocator, IConnectivity connectivity) : base(serviceLocator, connectivity)
        {
        }

        private IAuthTokenService AuthTokenService => ConfigProvider.Instance.AuthTokenService;

        public override async Task<TResponse> MakeRequestAsync<TResponse>(IRequest request)
        {
            var response = await base.MakeRequestAsync<TResponse>(request);

            // A response that is not an HttpResponseMessage never triggers a retry. A second 401
            // after a successful refresh is returned as it is.
            if ((response.ProtocolResponse as HttpResponseMessage)?.StatusCode == HttpStatusCode.Unauthorized && await RefreshTokensAsync())
            {
                response = await base.MakeRequestAsync<TResponse>(request);
            }

            return response;
        }

        protected override async Task BeforeRequest(BaseHttpRequest request)
        {
            var accessToken = AuthTokenService.GetTokens()?.AccessToken;
            // Token requests carry no bearer header, and no header is sent when there is no access
            // token.
            if (!(request is IGetAuthTokensRequest) && !string.IsNullOrEmpty(accessToken))
            {
                request.HttpRequest.Headers[HttpConsts.Authorization.Header] = "Bearer " + accessToken;
            }
        }

        private async Task<bool> RefreshTokensAsync()
        {
            var refreshToken = AuthTokenService.GetTokens()?.RefreshToken;
            if (!string.IsNullOrEmpty(refreshToken))
            {
                var request = Builder.Create<IGetAuthTokensRequest>().With(x => x.RefreshToken = refreshToken).Build();
                // Calling the base gateway means a 401 on the refresh itself cannot start another
                // refresh.
                var response = await base.MakeRequestAsync<IGetAuthTokensResponse>(request);
                if (response.IsOk && response.Result != null)
                {
                    AuthTokenService.SetTokens(response.Result);
                    return true;
                }
            }

            // Reached when there is no refresh token or the refresh failed. The caller then gets
            // the original 401 response.
            AuthTokenService.ClearTokens();
            ConfigProvider.Instance.OAuthAuthorizationFailedHandler?.Invoke();
            return false;
        }
    }
}
