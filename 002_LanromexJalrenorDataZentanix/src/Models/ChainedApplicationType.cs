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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/Application/Packaging/ApplicationChain")]
    public class ChainedApplicationType
    {

        private string procuidField;

        private string applicationTypeField;

        private string functionTypeField;

        private string nodeAddressField;

        private string applicationTitleField;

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
        public string applicationType
        {
            get
            {
                return this.applicationTypeField;
            }
            set
            {
                this.applicationTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string functionType
        {
            get
            {
                return this.functionTypeField;
            }
            set
            {
                this.functionTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nodeAddress
        {
            get
            {
                return this.nodeAddressField;
            }
            set
            {
                this.nodeAddressField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string applicationTitle
        {
            get
            {
                return this.applicationTitleField;
            }
            set
            {
                this.applicationTitleField = value;
            }
        }
    }
}
