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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/Application/Packaging/IntersectToMdx")]
    public class intersectType
    {

        private string intersectField;

        private string nodeField;

        private string procuidField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string intersect
        {
            get
            {
                return this.intersectField;
            }
            set
            {
                this.intersectField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string node
        {
            get
            {
                return this.nodeField;
            }
            set
            {
                this.nodeField = value;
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
    }
}
