/*
 * Carries a token with a language and a platform; Platform is named os in JSON.
 */
using Newtonsoft.Json;

namespace MidaDex.Mobile.Core.Model.Dto
{
    public class TokenDto
    {
        public string Token { get; set; }

        public string Language { get; set; }

        [JsonProperty("os")]
        public string Platform { get; set; }
    }
}
