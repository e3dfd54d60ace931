/*
 * Maps a master-module-list XML document for XmlSerializer into a tree. The tree holds modules,
 * each module holds optional complex tools, and each tool holds one parameter set and a list of
 * overrides. Repeated elements go straight into lists with no wrapper element around them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models.BaseData
{
    [Serializable]
    [XmlRoot(ElementName = "master-module-list", Namespace = "http://www.odyssey.lanromex.com/diagnostics/MML")]
    public class MasterModuleList
    {
        [XmlElement(ElementName = "module")]
        public List<MmlModule> Modules { get; set; }

        /// <summary>
        /// XmlSerializer runs this constructor, so Modules is an empty list rather than null when
        /// the document has no module elements.
        /// </summary>
        public MasterModuleList()
        {
            Modules = new List<MmlModule>();
        }
    }

    public class MmlModule
    {
        [XmlAttribute("node-address")]
        public string NodeAddress { get; set; }

        [XmlAttribute("acronym")]
        public string Acronym { get; set; }

        [XmlAttribute("specification")]
        public string Specification { get; set; }

        /// <summary>
        /// This stays null when a module has no complex-tools element, unlike the lists that the
        /// constructors create.
        /// </summary>
        [XmlElement(ElementName = "complex-tools")]
        public MmlComplexTools ComplexTools { get; set; }

    }

    public class MmlComplexTools
    {
        /// <summary>
        /// This is a public field rather than a property; XmlSerializer fills it the same way, and
        /// the constructor keeps it non-null.
        /// </summary>
        [XmlElement(ElementName = "complex-tool")]
        public List<MmlComplexTool> ComplexTools;

        public MmlComplexTools()
        {
            ComplexTools = new List<MmlComplexTool>();
        }
    }

    public class MmlComplexTool
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// The element is matched in the Parameters namespace, not the MML namespace, so a
        /// parameter-set in the MML namespace would be skipped.
        /// </summary>
        [XmlElement(ElementName = "parameter-set", Namespace = "http://www.odyssey.lanromex.com/diagnostics/Parameters")]
        public MmlParameterSet ParameterSet { get; set; }

        [XmlElement(ElementName = "override")]
        public List<MmlOverride> Overrides { get; set; }

        public MmlComplexTool()
        {
            Overrides = new List<MmlOverride>();
        }
    }

    public class MmlParameter
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// Value stays a raw string whatever the type attribute says; nothing here converts it.
        /// </summary>
        [XmlAttribute("value")]
        public string Value { get; set; }
    }

    public class MmlOverride
    {
        [XmlAttribute("prodspec-uid")]
        public string ProdSpecUid { get; set; }

        [XmlAttribute("uid")]
        public string Uid { get; set; }

        /// <summary>
        /// This is read as xs:boolean, so only true, false, 1 or 0 parse and other text makes
        /// deserialization throw. A missing attribute leaves the value false.
        /// </summary>
        [XmlAttribute("enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// This uses the same Parameters namespace as MmlComplexTool.ParameterSet, but exposes the
        /// set under the name Parameters.
        /// </summary>
        [XmlElement(ElementName = "parameter-set", Namespace = "http://www.odyssey.lanromex.com/diagnostics/Parameters")]
        public MmlParameterSet Parameters { get; set; }
    }
}
