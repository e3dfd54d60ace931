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
    }
}
