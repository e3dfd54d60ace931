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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/Application/Packaging/MdxToOdx")]
    public class odxMappingType
    {

        private mdxType[] mdxField;

        private string procuidField;

        private string protocolField;

        [System.Xml.Serialization.XmlElementAttribute("mdx")]
        public mdxType[] mdx
        {
            get
            {
                return this.mdxField;
            }
            set
            {
                this.mdxField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string procuid
        {
            get
            {
                return this.procuidField;
            }
            set
            {
                this.procuidField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string protocol
        {
            get
            {
                return this.protocolField;
            }
            set
            {
                this.protocolField = value;
            }
        }
    }
}
