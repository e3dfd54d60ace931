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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/Application/Packaging/HMIColor")]
    public class NodeType
    {

        private Lanromex.Jalrenor.Data.Zentanix.EntryType[] hMIColorField;

        private string addressField;

        [System.Xml.Serialization.XmlArrayItemAttribute("Entry", IsNullable = false)]
        public Lanromex.Jalrenor.Data.Zentanix.EntryType[] HMIColor
        {
            get
            {
                return this.hMIColorField;
            }
            set
            {
                this.hMIColorField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }
    }
}
