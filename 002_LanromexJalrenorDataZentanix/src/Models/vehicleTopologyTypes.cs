using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    /// <summary>
    /// Whether a topology list was read from the vehicle ("NOT_READ" is what the vehicle model
    /// submission sends).
    /// </summary>
    [XmlType(Namespace = "http://www.etis.lanromex.com/vehicle/v1")]
    public enum topologyReadState
    {
        READ,
        NOT_READ
    }

    [XmlType(Namespace = "http://www.etis.lanromex.com/vehicle/v1")]
    public enum responseStateType
    {
        POSITIVE,
        NEGATIVE,
        NO_RESPONSE
    }

    [XmlType(Namespace = "http://www.etis.lanromex.com/vehicle/v1")]
    public enum networkType
    {
        CAN,
        KLINE
    }

    [XmlType(Namespace = "http://www.etis.lanromex.com/vehicle/v1")]
    public enum networkProtocol
    {
        ISO15765,
        ISO14230
    }

    [XmlType(Namespace = "http://www.etis.lanromex.com/vehicle/v1")]
    public enum dlcName
    {
        J1962
    }

    /// <summary>
    /// A vehicle node, addressed as in the node-to-MDX mapping.
    /// </summary>
    [XmlType(Namespace = "http://www.etis.lanromex.com/vehicle/v1")]
    public class node : NodeType1
    {
    }

    /// <summary>
    /// The DIDs to read from one node.
    /// </summary>
    [XmlType(Namespace = "http://www.etis.lanromex.com/vehicle/v1")]
    public class nodeRequest
    {
        public node node { get; set; }

        [XmlElement("did")]
        public did[] did { get; set; }
    }

    /// <summary>
    /// Software of a topology assembly: the same content as the packaging assembly software.
    /// </summary>
    [XmlType(Namespace = "http://www.etis.lanromex.com/vehicle/v1")]
    public class assemblySoftware : assemblySoftware_ap
    {
    }

    [XmlType(Namespace = "http://www.vehicle-data.example/vehicle/v1")]
    public enum vehicleDataValueType
    {
        ASCII,
        HEX,
        NUMERIC
    }
}
