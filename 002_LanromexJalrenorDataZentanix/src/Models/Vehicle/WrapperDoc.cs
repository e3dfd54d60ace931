/*
 * Shapes Json.NET reads from fragments keyed items, type, xml and $ref, in the layout of schema
 * array definitions. Each wrapper pairs an items entry with a type and an xml block whose only
 * mapped key is name. The network interface classes each pair an interface, a node address string
 * and a gateway.
 */
using System;
using Newtonsoft.Json;

namespace Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle
{
    /// <summary>
    /// WrapperDoc and State map the same three keys, so editing one does not change the other.
    /// </summary>
    public class WrapperDoc
    {
        [JsonProperty("items")]
        public ConditionSegment Items { get; set; }

        [JsonProperty("type")]
        public SoftwareType Type { get; set; }

        [JsonProperty("xml")]
        public ConjunctionXml Xml { get; set; }
    }

    public class State
    {
        [JsonProperty("items")]
        public ConditionSegment Items { get; set; }

        [JsonProperty("type")]
        public SoftwareType Type { get; set; }

        [JsonProperty("xml")]
        public ConjunctionXml Xml { get; set; }
    }

    /// <summary>
    /// Only one key is mapped; Json.NET's default missing-member handling skips any other key in
    /// the items object.
    /// </summary>
    public class ConditionSegment
    {
        [JsonProperty("$ref")]
        public string Ref { get; set; }
    }

    public class ConjunctionXml
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }
    /// <summary>
    /// Unlike WrapperDoc, items here holds an inline object with its own type and xml name instead
    /// of a $ref string.
    /// </summary>
    public class CoordinatedAssemblies
    {
        [JsonProperty("items")]
        public Conjunction Items { get; set; }

        [JsonProperty("type")]
        public SoftwareType Type { get; set; }

        [JsonProperty("xml")]
        public ConjunctionXml Xml { get; set; }
    }

    public class Conjunction
    {
        [JsonProperty("type")]
        public ConjunctionType Type { get; set; }

        [JsonProperty("xml")]
        public ConjunctionXml Xml { get; set; }
    }

    /// <summary>
    /// This has the same three keys as ProgrammingNetworkInterface, and NodeAddr stays a string, so
    /// reading it does no numeric parsing.
    /// </summary>
    public class DiagnosticNetworkInterface
    {
        [JsonProperty("networkInterface")]
        public NetworkInterface NetworkInterface { get; set; }

        [JsonProperty("nodeAddr")]
        public string NodeAddr { get; set; }

        [JsonProperty("gateway")]
        public Gateway Gateway { get; set; }
    }

    public class ProgrammingNetworkInterface
    {
        [JsonProperty("networkInterface")]
        public NetworkInterface NetworkInterface { get; set; }

        [JsonProperty("nodeAddr")]
        public string NodeAddr { get; set; }

        [JsonProperty("gateway")]
        public Gateway Gateway { get; set; }
    }

    public class FsaDetails
    {

        [JsonProperty("fsaNumber")]
        public string FsaNumber { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }
    }
}
