/*
 * Newtonsoft models for the profile lookup response, mapping camelCase JSON keys through
 * JsonProperty onto the properties. Keys absent from the JSON leave their defaults: null for
 * strings and nested objects, 0 for the integer status fields.
 */
using Newtonsoft.Json;

namespace Lanromex.Jalrenor.Data.Fma.Services.Models
{
    /// <summary>
    /// Top-level envelope: request status fields plus nested profile, identifiers, names, emails
    /// and country sections.
    /// </summary>
    public class UserProfileResponse
    {
        [JsonProperty("httpStatus")]
        public int HttpStatus { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("requestStatus")]
        public string RequestStatus { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("lastRequested")]
        public string LastRequested { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("profile")]
        public UserProfile Profile { get; set; }

        /// <summary>
        /// Under profileGroups=identifiers this section carries the username used as the user id.
        /// </summary>
        [JsonProperty("identifiers")]
        public Identifiers identifier { get; set; }

        [JsonProperty("userGuid")]
        public string UserGuid { get; set; }

        [JsonProperty("names")]
        public Names name { get; set; }

        /// <summary>
        /// Expects a single JSON object under emails; an array there makes JsonConvert throw.
        /// </summary>
        [JsonProperty("emails")]
        public Email email { get; set; }

        [JsonProperty("country")]
        public Country country { get; set; }
    }

    /// <summary>
    /// Repeats the envelope's status fields for the nested profile section.
    /// </summary>
    public class UserProfile
    {
        [JsonProperty("httpStatus")]
    public int HttpStatus { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("requestStatus")]
        public string RequestStatus { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("lastRequested")]
        public string LastRequested { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }
    }

    public class Identifiers
    {
        /// <summary>
        /// The JSON username key lands in UserId.
        /// </summary>
        [JsonProperty("username")]
        public string UserId { get; set; }
    }
    public class Names
    {
        [JsonProperty("firstName")]
        public string firstName { get; set; }

        [JsonProperty("lastName")]
        public string lastName { get; set; }

        [JsonProperty("middleName")]
        public string middleName { get; set; }
    }

    public class Country
    {
        /// <summary>
        /// The countryCode value lands in a property named country.
        /// </summary>
        [JsonProperty("countryCode")]
        public string country { get; set; }
    }

    public class Email
    {
        [JsonProperty("email")]
        public string email { get; set; }
    }
}
