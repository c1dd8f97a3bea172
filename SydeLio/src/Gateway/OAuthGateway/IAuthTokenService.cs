using System;

namespace SydeLio.Gateway.OAuthGateway
{
    /// <summary>
    /// Holds the OAuth tokens the OAuth gateway sends and refreshes.
    /// </summary>
    public interface IAuthTokenService
    {
        event Action<AuthTokens> TokensRefreshed;

        AuthTokens GetTokens();

        void SetTokens(AuthTokens tokens);

        void ClearTokens();
    }
}
