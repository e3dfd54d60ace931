/*
 * Newtonsoft.Json models for a vehicle record. VehicleNetwork is the root: identity fields, a
 * ResponseInfo status, logical and physical Network lists, a Features block and the Module list
 * read from moduleInfos. Each Module embeds its own logical and physical Network objects and links
 * into the VehicleVersion.cs shapes through FlashActionType and DidResponses. The FuelType alias
 * makes that name resolve to the type in the Vehicle namespace.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using FuelType = Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.FuelType;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    public class Feature
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

    }

    public class Features
    {
        [JsonProperty("primaryFeatures")]
        public PrimaryFeatures PrimaryFeatures { get; set; }

        [JsonProperty("minorFeatures")]
        public List<Feature> MinorFeatures { get; set; }
    }

    public class Module
    {
        /// <summary>
        /// Address and addressAsString are bound separately, so nothing keeps the number and its
        /// text in agreement.
        /// </summary>
        [JsonProperty("address")]
        public int Address { get; set; }

        [JsonProperty("addressAsString")]
        public string addressAsString { get; set; }

        [JsonProperty("acronym")]
        public string Acronym { get; set; }

        /// <summary>
        /// Specification has no JsonProperty, so Newtonsoft.Json binds it by member name, matching
        /// a specification key case-insensitively on read and writing Specification on output.
        /// </summary>
        public string Specification { get; set; }

        [JsonProperty("logicalNetwork")]
        public Network LogicalNetwork { get; set; }

        [JsonProperty("physicalNetwork")]
        public Network PhysicalNetwork { get; set; }

        [JsonProperty("present")]
        public bool Present { get; set; }

        [JsonProperty("dataIdentifiers")]
        public int[] DataIdentifiers { get; set; }

        [JsonProperty("updateAvailable")]
        public bool UpdateAvailable { get; set; }

        [JsonProperty("diagNowUpdateAvailable")]
        public bool DiagNowUpdateAvailable { get; set; }

        /// <summary>
        /// Qualified with Vehicle. to pick the FlashActionType class from the Vehicle namespace.
        /// </summary>
        [JsonProperty("flashActionType")]
        public Vehicle.FlashActionType FlashActionType { get; set; }

        [JsonProperty("fsaList")]

        public List<FsaDetails> FsaList { get; set; }

        [JsonProperty("didResponses")]
        public List<DidResponse> DidResponses { get; set; }

        /// <summary>
        /// A non-nullable DateTime: a missing key leaves DateTime.MinValue, and a JSON null makes
        /// Newtonsoft.Json throw.
        /// </summary>
        [JsonProperty("lastUpdateDate")]
        public DateTime LastUpdateDate { get; set; }
    }

    public class Network
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("protocol")]
        public string Protocol { get; set; }

        /// <summary>
        /// DataRate is an int and Pins an int array, whereas NetworkInterfaceClass holds a long
        /// rate and a single pins string, so moving data between the two shapes needs conversion.
        /// </summary>
        [JsonProperty("dataRate")]
        public int DataRate { get; set; }

        [JsonProperty("dlcName")]
        public string DlcName { get; set; }

        [JsonProperty("pins")]
        public int[] Pins { get; set; }
    }

    public class PrimaryFeatures
    {
        [JsonProperty("brand")]
        public string Brand { get; set; }

        [JsonProperty("fuelType")]
        public FuelType FuelType { get; set; }

        [JsonProperty("paint")]
        public string Paint { get; set; }

        /// <summary>
        /// VehicleLine, Engine and Transmission read keys prefixed with mobile, as does
        /// MobileAirConditioning; searching by JSON key finds the attribute, not the property name.
        /// </summary>
        [JsonProperty("mobileVehicleLine")]
        public Feature VehicleLine { get; set; }

        [JsonProperty("bodyCabStyle")]
        public Feature BodyCabStyle { get; set; }

        [JsonProperty("versionSeries")]
        public Feature VersionSeries { get; set; }

        [JsonProperty("plant")]
        public Feature Plant { get; set; }

        [JsonProperty("mobileEngine")]
        public Feature Engine { get; set; }

        [JsonProperty("mobileTransmission")]
        public Feature Transmission { get; set; }

        [JsonProperty("driveType")]
        public Feature DriveType { get; set; }

        [JsonProperty("axleRatio")]
        public Feature AxleRatio { get; set; }

        [JsonProperty("emissions")]
        public Feature Emissions { get; set; }

        [JsonProperty("mobileAirConditioning")]
        public Feature MobileAirConditioning { get; set; }

        [JsonProperty("tireSize")]
        public Feature TireSize { get; set; }
    }

    public class ResponseInfo
    {
        /// <summary>
        /// Success defaults to false, so a body lacking the key reads as a failure.
        /// </summary>
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("rdsService")]
        public bool RdsService { get; set; }
    }

    public class VehicleNetwork
    {
        /// <summary>
        /// ProdSpecId is a public field rather than a property; Newtonsoft.Json still binds it
        /// because public fields are serialized by default.
        /// </summary>
        [JsonProperty("prodSpecID")]
        public string ProdSpecId;

        [JsonProperty("vin")]
        public string Vin { get; set; }

        [JsonProperty("year")]
        public int Year { get; set; }

        [JsonProperty("model")]
        public string Model { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("make")]
        public string Make { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("imageUrl")]
        public string ImageUrl { get; set; }

        [JsonProperty("competitorMake")]
        public bool CompetitorMake { get; set; }

        [JsonProperty("responseInfo")]
        public ResponseInfo ResponseInfo { get; set; }

        [JsonProperty("logicalNetworks")]
        public List<Network> LogicalNetworks { get; set; }

        [JsonProperty("physicalNetworks")]
        public List<Network> PhysicalNetworks { get; set; }

        [JsonProperty("features")]
        public Features Features { get; set; }

        /// <summary>
        /// The property Modules reads the moduleInfos key and is null when that key is absent.
        /// </summary>
        [JsonProperty("moduleInfos")]
        public List<Module> Modules { get; set; }
    }
}
