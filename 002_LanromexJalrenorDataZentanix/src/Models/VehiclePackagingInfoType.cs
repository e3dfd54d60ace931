using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/Application/Packaging/v2")]
    public class VehiclePackagingInfoType
    {

        private odxMappingType[] mdxodxmappingField;

        private NodeType[] hMIColorMappingField;

        private NodeType1[] nodeToMdxMappingField;

        [System.Xml.Serialization.XmlArrayAttribute("mdx-odx-mapping")]
        [System.Xml.Serialization.XmlArrayItemAttribute("odx", Namespace = "urn:lanromex/Application/Packaging/MdxToOdx", IsNullable = false)]
        public odxMappingType[] mdxodxmapping
        {
            get
            {
                return this.mdxodxmappingField;
            }
            set
            {
                this.mdxodxmappingField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Node", Namespace = "urn:lanromex/Application/Packaging/HMIColor", IsNullable = false)]
        public NodeType[] HMIColorMapping
        {
            get
            {
                return this.hMIColorMappingField;
            }
            set
            {
                this.hMIColorMappingField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("node", Namespace = "urn:lanromex/Application/Packaging/NodeToMdx", IsNullable = false)]
        public NodeType1[] NodeToMdxMapping
        {
            get
            {
                return this.nodeToMdxMappingField;
            }
            set
            {
                this.nodeToMdxMappingField = value;
            }
        }
    }
}
