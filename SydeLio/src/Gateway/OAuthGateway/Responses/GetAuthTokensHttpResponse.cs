/*
 * Maps the token endpoint's reply into AuthTokens. The base class deserializes the body as
 * AuthTokensDto, and this class copies the access and refresh tokens from it. When no DTO is
 * produced, DeserializeDto returns null.
 */
using System.IO;

namespace SydeLio.Gateway.OAuthGateway.Responses
{
    public interface IGetAuthTokensResponse : IResponse<AuthTokens>
    {
    }

    /// <summary>
    /// Reads the snake_case token answer into AuthTokens.
    /// </summary>
    public class GetAuthTokensHttpResponse : BaseHttpResponse<AuthTokens, AuthTokensDto>, IGetAuthTokensResponse
    {
        protected override object DeserializeDto(Stream streamResult)
        {
            var dto = base.DeserializeDto(streamResult) as AuthTokensDto;

            return dto == null ? null : new AuthTokens { AccessToken = dto.access_token, RefreshToken = dto.refresh_token };
        }
    }
}
