using Newtonsoft.Json;

namespace Lanromex.Jalrenor.Data.Fma.Services.Models
{
    /// <summary>
    /// The token endpoint's reply to the authorization code exchange; AccessToken is what the CAT
    /// bundle service takes as its idpToken.
    /// </summary>
    public class TokenResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("id_token")]
        public string IdToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }
    }
}
