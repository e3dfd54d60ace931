/*
 * Lays out a master DID list for XmlSerializer: one root with four optional sections for data
 * identifiers, converters, signals and commands, each a wrapper around a list. Signals and
 * commands share the same module and complex-tool subtrees, and a complex tool holds a parameter
 * set plus overrides. Most elements use the root's namespace, but modules, complex tools,
 * overrides and command elements use a second one and parameter sets a third, so each namespace
 * string must match the XML exactly.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    [Serializable]
    [XmlRoot(ElementName = "master-did-list2", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
    public class MasterDidList2 {
        /// <summary>
        /// Each top-level section is a single wrapper object that stays null when its element is
        /// absent from the document.
        /// </summary>
        [XmlElement(ElementName = "dids", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public DataIdentifiers Dids { get; set; }

        [XmlElement(ElementName = "converters", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public DidConverters Converters { get; set; }

        [XmlElement(ElementName = "signals", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public DidSignals Signals { get; set; }

        [XmlElement(ElementName = "commands", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public DidCommands Commands { get; set; }
    }

    public class DataIdentifiers {
        [XmlElement(ElementName = "did", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public List<Did> Dids { get; set; }

        /// <summary>
        /// Starting the list empty means an empty dids element yields an empty list rather than
        /// null.
        /// </summary>
        public DataIdentifiers() {
            Dids = new List<Did>();
        }
    }

    public class Did {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// Size and Type stay strings, so no numeric check happens when the document is read.
        /// </summary>
        [XmlAttribute("size")]
        public string Size { get; set; }
    }

    public class DidConverters {
        [XmlElement(ElementName = "converter", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public List<Converter> Converters { get; set; }

        public DidConverters()
        {
            Converters = new List<Converter>();
        }
    }

    /// <summary>
    /// Id is read as an int, so a non-numeric id attribute makes deserialization fail; Converter
    /// has no constructor, so EnumParameters stays null until the serializer sees an enum-parameter
    /// element, while NumParameters maps a single num-parameter element.
    /// </summary>
    public class Converter {
        [XmlAttribute("id")]
        public int Id { get; set; }

        [XmlElement(ElementName = "num-parameter", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public NumParameter NumParameters { get; set; }

        [XmlElement(ElementName = "enum-parameter", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public List<EnumParameter> EnumParameters { get; set; }
    }

    /// <summary>
    /// Numeric fields come from child elements, not attributes; a missing element leaves 0 or 0.0,
    /// so Denominator can be 0, and text that is not a valid number makes deserialization fail.
    /// </summary>
    public class NumParameter {
        [XmlElement(ElementName = "denominator", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public int Denominator { get; set; }

        [XmlElement(ElementName = "numerator", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public int Numerator { get; set; }

        [XmlElement(ElementName = "offset", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public double Offset { get; set; }

        [XmlElement(ElementName = "units", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public string Units { get; set; }

        [XmlElement(ElementName = "range-low", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public double RangeLow { get; set; }

        [XmlElement(ElementName = "range-high", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public double RangeHigh { get; set; }
    }

    /// <summary>
    /// Pairs one raw value with its description, both kept as strings.
    /// </summary>
    public class EnumParameter {
        [XmlElement(ElementName = "value", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public string Value { get; set; }

        [XmlElement(ElementName = "description", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public string Description { get; set; }
    }

    /// <summary>
    /// Signals starts empty, so a signals element with no signal children gives an empty list.
    /// </summary>
    public class DidSignals {
        [XmlElement(ElementName = "signal", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL2")]
        public List<Signal> Signals { get; set; }

        public DidSignals() {
            Signals = new List<Signal>();
        }
    }

    /// <summary>
    /// ConverterId, MdlId, Lsb and Msb are ints, so their attributes must hold integer text, and
    /// missing ones default to 0; Modules and ComplexTools are read from the second namespace,
    /// unlike the signal element itself.
    /// </summary>
    public class Signal {
        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("converter-id")]
        public int ConverterId { get; set; }

        [XmlAttribute("mdl-id")]
        public int MdlId { get; set; }

        [XmlAttribute("signal-id")]
        public string SignalId { get; set; }

        [XmlAttribute("did-name")]
        public string DidName { get; set; }

        [XmlAttribute("lsb")]
        public int Lsb { get; set; }

        [XmlAttribute("msb")]
        public int Msb { get; set; }

        [XmlAttribute("spec")]
        public string Specification { get; set; }

        [XmlElement(ElementName = "modules", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL")]
        public SigModules Modules { get; set; }

        [XmlElement(ElementName = "complex-tools", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL")]
        public SigComplexTools ComplexTools { get; set; }
    }

    /// <summary>
    /// Lists the node-address of each module element as a string.
    /// </summary>
    public class SigModules {
        [XmlElement(ElementName = "module", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL")]
        public List<SigModule> Modules { get; set; }

        public SigModules() {
            Modules = new List<SigModule>();
        }
    }

    public class SigModule {
        [XmlAttribute("node-address")]
        public string NodeAddress { get; set; }
    }

    /// <summary>
    /// Wraps the complex-tool elements of a signal or command; the list starts empty.
    /// </summary>
    public class SigComplexTools {
        [XmlElement(ElementName = "complex-tool", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL")]
        public List<SigComplexTool> ComplexTools { get; set; }

        public SigComplexTools() {
            ComplexTools = new List<SigComplexTool>();
        }
    }

    /// <summary>
    /// A complex tool has one parameter-set from the third namespace and any number of override
    /// elements, whose list starts empty.
    /// </summary>
    public class SigComplexTool {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "parameter-set", Namespace = "http://www.odyssey.lanromex.com/diagnostics/Parameters")]
        public ParameterSet Parameters { get; set; }

        [XmlElement(ElementName = "override", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL")]
        public List<SigOverride> Overrides { get; set; }

        public SigComplexTool() {
            Overrides = new List<SigOverride>();
        }
    }

    /// <summary>
    /// Enabled follows xs:boolean, so true, false, 1 and 0 are accepted and a missing attribute
    /// reads as false; each override can carry its own parameter-set.
    /// </summary>
    public class SigOverride {
        [XmlAttribute("prodspec-uid")]
        public string ProdSpecUid { get; set; }

        [XmlAttribute("uid")]
        public string Uid { get; set; }

        [XmlAttribute("enabled")]
        public bool Enabled { get; set; }

        [XmlElement(ElementName = "parameter-set", Namespace = "http://www.odyssey.lanromex.com/diagnostics/Parameters")]
        public ParameterSet Parameters { get; set; }
    }

    /// <summary>
    /// Holds one parameter as id, type and value attribute strings, with no conversion of the value
    /// by its type.
    /// </summary>
    public class Parameter {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }
    }

    /// <summary>
    /// The command element comes from the second namespace even though the commands wrapper sits in
    /// the first.
    /// </summary>
    public class DidCommands {
        [XmlElement(ElementName = "command", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL")]
        public List<DidCommand> Commands { get; set; }

        public DidCommands() {
            Commands = new List<DidCommand>();
        }
    }

    /// <summary>
    /// Mirrors Signal's mdl-id, signal-id, msb, lsb, spec, modules and complex-tools mappings, with
    /// cmd-name instead of did-name and no converter or type attribute.
    /// </summary>
    public class DidCommand {
        [XmlAttribute("mdl-id")]
        public int MdlId { get; set; }

        [XmlAttribute("signal-id")]
        public string SignalId { get; set; }

        [XmlAttribute("cmd-name")]
        public string CmdName { get; set; }

        [XmlAttribute("msb")]
        public int Msb { get; set; }

        [XmlAttribute("lsb")]
        public int Lsb { get; set; }

        [XmlAttribute("spec")]
        public string Specification { get; set; }

        [XmlElement(ElementName = "modules", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL")]
        public SigModules Modules { get; set; }

        [XmlElement(ElementName = "complex-tools", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MDL")]
        public SigComplexTools ComplexTools { get; set; }
    }
}
