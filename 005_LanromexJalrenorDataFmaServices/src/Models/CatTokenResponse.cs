using Newtonsoft.Json;

namespace Lanromex.Jalrenor.Data.Fma.Services.Models
{
    /// <summary>
    /// The CAT bundle: CatToken is the aftermarket token the authorization service takes, and the
    /// Auth-Token of the user profile lookup.
    /// </summary>
    public class CatTokenResponse
    {
        [JsonProperty("catToken")]
        public string CatToken { get; set; }
    }
}
