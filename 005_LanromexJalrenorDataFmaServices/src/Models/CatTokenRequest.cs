/*
 * JSON body for the CAT token request, carrying only idpToken.
 */
using Newtonsoft.Json;

namespace Lanromex.Jalrenor.Data.Fma.Services.Models
{
    public class CatTokenRequest
    {
        [JsonProperty("idpToken")]
        public string IdpToken {get; set; }
    }
}
