/*
 * Json.NET maps JSON fields to these property names, so they stay snake_case.
 */
namespace SydeLio.Gateway.OAuthGateway
{
    public class AuthTokensDto
    {
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public string token_type { get; set; }
    }
}
