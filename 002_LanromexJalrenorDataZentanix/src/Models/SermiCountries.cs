/*
 * Binds a JSON countries string array; null when the key is absent.
 */
using Newtonsoft.Json;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    public class SermiCountries
    {
        [JsonProperty("countries")]
        public string[] Countries { get; set; }
    }
}
