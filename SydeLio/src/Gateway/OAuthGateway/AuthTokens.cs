/*
 * Holds the access and refresh token pair kept by the token service.
 */
namespace SydeLio.Gateway.OAuthGateway
{
    public class AuthTokens
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
    }
}
