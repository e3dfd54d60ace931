/*
 * Newtonsoft.Json models for the flash description a Module carries in VehicleInfo.cs. The nesting
 * runs from FlashActionType to Assembly to NodeInfo to Software to SupportingSoftwares, with
 * Hardware beside NodeInfo in each Assembly, so reaching a software part number means walking four
 * lists. Any list stays null when its key is missing from the JSON, so each level needs a null
 * check before iteration. Booleans and longs likewise fall back to false and 0 on a missing key,
 * which looks the same as an explicit value.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle
{    
    /// <summary>
    /// Address and Value stay strings; nothing here parses either, so numeric handling is left to
    /// the caller.
    /// </summary>
    public class DidResponse
    {
        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }

    /// <summary>
    /// Parser and TargetNode are plain strings; the model does not link TargetNode to any
    /// NodeInfo.NodeAddress, so matching them falls to the code that reads this.
    /// </summary>
    public class FlashActionType
    {
        [JsonProperty("assembly")]
        public List<Assembly> Assembly { get; set; }

        [JsonProperty("parser")]
        public string Parser { get; set; }

        [JsonProperty("targetNode")]
        public string TargetNode { get; set; }
    }
    public class Assembly
    {
        [JsonProperty("nodeInfo")]
        public List<NodeInfo> NodeInfo { get; set; }

        [JsonProperty("hardware")]
        public List<Hardware> Hardware { get; set; }

        /// <summary>
        /// The List&lt;object&gt; members are bound without a schema, so their elements arrive as
        /// Newtonsoft.Json tokens or primitive values and must be inspected before use.
        /// </summary>
        [JsonProperty("serviceParts")]
        public List<object> ServiceParts { get; set; }

        [JsonProperty("preInstallSoftware")]
        public List<object> PreInstallSoftware { get; set; }

        [JsonProperty("postInstallSoftware")]
        public List<object> PostInstallSoftware { get; set; }

        [JsonProperty("coordinatedAssemblies")]
        public List<object> CoordinatedAssemblies { get; set; }

        [JsonProperty("ecuAcronym")]
        public string EcuAcronym { get; set; }

        /// <summary>
        /// AssemblyPartNumberDid, CurrentAssy and AvailableAssy are kept as text; no comparison
        /// between them happens in this model.
        /// </summary>
        [JsonProperty("assemblyPartNumberDID")]
        public string AssemblyPartNumberDid { get; set; }

        [JsonProperty("currentAssy")]
        public string CurrentAssy { get; set; }

        [JsonProperty("availableAssy")]
        public string AvailableAssy { get; set; }

        [JsonProperty("isUniqueBootloader")]
        public bool IsUniqueBootloader { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("isPartDiscontinued")]
        public bool IsPartDiscontinued { get; set; }
    }

    /// <summary>
    /// Pairs a hardware part number with a DID value, both unparsed strings.
    /// </summary>
    public class Hardware
    {
        [JsonProperty("hardwarePartNumber")]
        public string HardwarePartNumber { get; set; }

        [JsonProperty("didValue")]
        public string DidValue { get; set; }
    }

    public class NodeInfo
    {
        [JsonProperty("software")]
        public List<Software> Software { get; set; }

        [JsonProperty("modifiedConfig")]
        public List<ModifiedConfig> ModifiedConfig { get; set; }

        [JsonProperty("specCategory")]
        public SpecCategory SpecCategory { get; set; }

        /// <summary>
        /// The diagnostic interface is one object but the programming interface is a list, so the
        /// JSON must hold an array for programmingNetworkInterface or Newtonsoft.Json throws while
        /// deserializing.
        /// </summary>
        [JsonProperty("diagnosticNetworkInterface")]
        public NetworkInterface DiagnosticNetworkInterface { get; set; }

        [JsonProperty("programmingNetworkInterface")]
        public List<NetworkInterface> ProgrammingNetworkInterface { get; set; }

        [JsonProperty("centralConfigurationInfo")]
        public CentralConfigurationInfo CentralConfigurationInfo { get; set; }

        [JsonProperty("testerAccessInterface")]
        public TesterAccessInterface TesterAccessInterface { get; set; }

        [JsonProperty("rplcmntModuleIsInop")]
        public bool RplcmntModuleIsInop { get; set; }

        [JsonProperty("progInSvc")]
        public bool ProgInSvc { get; set; }

        /// <summary>
        /// NodeAddress is text here, whereas Module.Address in VehicleInfo.cs is an int, so joining
        /// a node to a module needs a conversion step.
        /// </summary>
        [JsonProperty("nodeAddress")]
        public string NodeAddress { get; set; }

        [JsonProperty("cpuType")]
        public string CpuType { get; set; }
    }
    public class CentralConfigurationInfo
    {
        [JsonProperty("centralConfigType")]
        public string CentralConfigType { get; set; }

        [JsonProperty("centralConfigBackupStatus")]
        public string CentralConfigBackupStatus { get; set; }

        [JsonProperty("centralConfigSlaveStatus")]
        public string CentralConfigSlaveStatus { get; set; }
    }
    public class NetworkInterface
    {
        /// <summary>
        /// The key networkInterface binds to a property named NetworkInterfaceClass; renaming the
        /// property keeps binding intact, while editing the attribute string breaks it.
        /// </summary>
        [JsonProperty("networkInterface")]
        public NetworkInterfaceClass NetworkInterfaceClass { get; set; }

        [JsonProperty("nodeAddr")]
        public string NodeAddr { get; set; }

        [JsonProperty("gateway")]
        public Gateway Gateway { get; set; }
    }

    public class Gateway
    {
        [JsonProperty("gatewayType")]
        public string GatewayType { get; set; }
    }

    public class NetworkInterfaceClass
    {
        [JsonProperty("pins")]
        public string Pins { get; set; }

        [JsonProperty("networkName")]
        public string NetworkName { get; set; }

        [JsonProperty("networkProtocol")]
        public string NetworkProtocol { get; set; }

        /// <summary>
        /// NetworkDataRate is a long while Network.DataRate in VehicleInfo.cs is an int, so copying
        /// a rate across needs a narrowing cast, which wraps for values above int.MaxValue in an
        /// unchecked context.
        /// </summary>
        [JsonProperty("networkDataRate")]
        public long NetworkDataRate { get; set; }

        /// <summary>
        /// The key here is dlcname in lower case, unlike dlcName on Network.
        /// </summary>
        [JsonProperty("dlcname")]
        public string Dlcname { get; set; }
    }

    public class ModifiedConfig
    {
        [JsonProperty("response")]
        public string Response { get; set; }

        [JsonProperty("didValue")]
        public string DidValue { get; set; }

        [JsonProperty("didType")]
        public string DidType { get; set; }
    }

    public class Software
    {
        [JsonProperty("checksum")]
        public string Checksum { get; set; }

        [JsonProperty("softwareURL")]
        public string SoftwareUrl { get; set; }

        /// <summary>
        /// Each SupportingSoftwares entry has its own SupportingSoftware list typed as
        /// List&lt;object&gt;, so typed nesting ends one level below Software.
        /// </summary>
        [JsonProperty("supportingSoftware")]
        public List<SupportingSoftwares> SupportingSoftware { get; set; }

        [JsonProperty("fileSignature")]
        public string FileSignature { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("state")]
        public List<object> State { get; set; }

        [JsonProperty("functionType")]
        public List<object> FunctionType { get; set; }

        [JsonProperty("wrapperDoc")]
        public List<object> WrapperDoc { get; set; }

        [JsonProperty("languageCodes")]
        public List<object> LanguageCodes { get; set; }

        [JsonProperty("didValue")]
        public string DidValue { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("partNumber")]
        public string PartNumber { get; set; }

        [JsonProperty("binaryFileROMSize")]
        public long BinaryFileRomSize { get; set; }

        [JsonProperty("softwareSize")]
        public long SoftwareSize { get; set; }

        [JsonProperty("isProgrammingProtected")]
        public bool IsProgrammingProtected { get; set; }

        [JsonProperty("fileFormat")]
        public string FileFormat { get; set; }

        [JsonProperty("isCurrent")]
        public bool IsCurrent { get; set; }

        /// <summary>
        /// FlashSequence is stored as delivered; nothing in this model orders Software entries by
        /// it.
        /// </summary>
        [JsonProperty("flashSequence")]
        public long FlashSequence { get; set; }

        [JsonProperty("isVinSpecificDID")]
        public bool IsVinSpecificDid { get; set; }
    }

    public class SupportingSoftwares
    {
        [JsonProperty("supportingSoftware")]
        public List<object> SupportingSoftware { get; set; }

        [JsonProperty("fileSignature")]
        public string FileSignature { get; set; }

        [JsonProperty("state")]
        public List<object> State { get; set; }

        [JsonProperty("functionType")]
        public List<object> FunctionType { get; set; }

        [JsonProperty("wrapperDoc")]
        public List<object> WrapperDoc { get; set; }

        [JsonProperty("languageCodes")]
        public List<object> LanguageCodes { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("partNumber")]
        public string PartNumber { get; set; }
    }

    /// <summary>
    /// Holds diagnostic and programming spec DIDs, each as a value string with its response string.
    /// </summary>
    public class SpecCategory
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("diagnosticSpecDidValue")]
        public string DiagnosticSpecDidValue { get; set; }

        [JsonProperty("diagnosticSpecDidResponse")]
        public string DiagnosticSpecDidResponse { get; set; }

        [JsonProperty("progSpecDidValue")]
        public string ProgSpecDidValue { get; set; }

        [JsonProperty("progSpecDidResponse")]
        public string ProgSpecDidResponse { get; set; }
    }

    public class TesterAccessInterface
    {
        /// <summary>
        /// Uses NetworkInterfaceClass directly, without the NodeAddr and Gateway that
        /// NetworkInterface wraps around it.
        /// </summary>
        [JsonProperty("networkInterface")]
        public NetworkInterfaceClass NetworkInterfaceClass { get; set; }
    }
    /// <summary>
    /// Each of items, type and xml binds to a single value rather than a list.
    /// </summary>
    public class ComplianceDid
    {
        [JsonProperty("items")]
        public ConditionSegment Items { get; set; }

        [JsonProperty("type")]
        public SoftwareType Type { get; set; }

        [JsonProperty("xml")]
        public ConjunctionXml Xml { get; set; }
    }

}
