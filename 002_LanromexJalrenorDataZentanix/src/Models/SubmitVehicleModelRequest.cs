using System;
using System.Collections.Generic;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    /// <summary>
    /// Body of the vehicle model submission; serialized into a SOAP envelope by
    /// SoapEnvelopeExtensions.Serialize.
    /// </summary>
    public class SubmitVehicleModelRequest
    {
        public VehicleType Vehicle { get; set; }

        public string CountryCode { get; set; }

        public string LanguageCode { get; set; }

        public string ApplicationID { get; set; }

        public string UserID { get; set; }
    }

    public class VehicleType
    {
        public string VIN { get; set; }

        public HardFeaturesType HardFeatures { get; set; }

        public SoftFeaturesType SoftFeatures { get; set; }

        public object Publications { get; set; }

        public object VehicleGraphic { get; set; }
    }

    public class HardFeaturesType
    {
        public string DisplayName { get; set; }

        public string ModelYear { get; set; }

        public DateTime BuildDate { get; set; }

        public PrimaryFeatureCodeType[] PrimaryFeatureCodes { get; set; }

        public string[] MinorFeatureCodes { get; set; }
    }

    public class PrimaryFeatureCodeType
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }

    public class SoftFeaturesType
    {
        public VehicleTopologyType VehicleTopology { get; set; }

        public DataCollectionType DataCollection { get; set; }
    }

    /// <summary>
    /// TopologyReadState holds a topologyReadState name as text (e.g. "NOT_READ").
    /// </summary>
    public class VehicleTopologyType
    {
        public string TopologyReadState { get; set; }
    }

    public class DataCollectionType
    {
        public List<VehicleDataValue> VehicleDataValues { get; set; }

        public object EngineeringData { get; set; }
    }

    /// <summary>
    /// One collected vehicle data value, as the vehicle data schema's vehicleDataValue.
    /// </summary>
    public class VehicleDataValue : vehicleDataValue
    {
    }
}
