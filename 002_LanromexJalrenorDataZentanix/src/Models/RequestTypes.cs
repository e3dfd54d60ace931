using Newtonsoft.Json;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    /// <summary>
    /// NASTF credentials and the VIN for a key token request.
    /// </summary>
    public class KeyTokenRequest
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string VIN { get; set; }

        public string LanguageCode { get; set; }
    }

    /// <summary>
    /// Dealer credentials for the identity provider's token endpoint.
    /// </summary>
    public class AdfsTokenRequest
    {
        public string ClientId { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string Resource { get; set; }
    }

    /// <summary>
    /// The identity provider's token reply; IdToken is the identity token the authorization
    /// service takes.
    /// </summary>
    public class AdfsTokenResponse
    {
        [JsonProperty("id_token")]
        public string IdToken { get; set; }
    }

    /// <summary>
    /// Asks the packaging service for the application manifest of one vehicle.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "urn:lanromex/interface/Application/Packaging/v2")]
    [System.Xml.Serialization.XmlRoot("GetApplicationManifestRequest", Namespace = "urn:lanromex/interface/Application/Packaging/v2")]
    public class GetApplicationManifestRequestType
    {
        public string VIN { get; set; }

        public string UserID { get; set; }

        public UserTypeType UserType { get; set; }

        public string LanguageCode { get; set; }

        public string CountryCode { get; set; }
    }
}
