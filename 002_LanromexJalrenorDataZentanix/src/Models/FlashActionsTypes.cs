using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    /// <summary>
    /// A further condition of a precedence group: a condition segment, like the first condition
    /// (its logicalOperator joins it to the ones before).
    /// </summary>
    [XmlType(Namespace = "urn:lanromex/Application/Packaging/FlashActions")]
    public class additionalConditionsType : firstConditionType
    {
    }

    /// <summary>
    /// A node's modified configuration, as the JSON ModifiedConfig carries it.
    /// </summary>
    [XmlType(Namespace = "urn:lanromex/Application/Packaging/FlashActions")]
    public class modifiedConfigType
    {
        public string response { get; set; }

        public string didValue { get; set; }

        public string didType { get; set; }
    }

    /// <summary>
    /// An action id with its revision: the same content as HasActionIDType.
    /// </summary>
    [XmlType(Namespace = "urn:lanromex/Application/Packaging/FlashActions")]
    public class hasActionID : HasActionIDType
    {
    }

    [XmlType(Namespace = "urn:lanromex/Application/Packaging/FlashActions")]
    public enum assemblyType
    {
        MODULE,
        SERVICE_PACK
    }

    [XmlType(Namespace = "urn:lanromex/Application/Packaging/FlashActions")]
    public enum softwareType
    {
        STRATEGY,
        CALIBRATION,
        BOOTLOADER,
        CONFIGURATION
    }
}
