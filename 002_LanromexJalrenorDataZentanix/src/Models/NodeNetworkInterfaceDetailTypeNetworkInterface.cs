namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/Application/Packaging/FlashActions")]
    public class NodeNetworkInterfaceDetailType
    {

        private NodeNetworkInterfaceDetailTypeNetworkInterface networkInterfaceField;

        private string nodeAddrField;

        private GatewayInfoType gatewayField;

        public NodeNetworkInterfaceDetailTypeNetworkInterface NetworkInterface
        {
            get
            {
                return this.networkInterfaceField;
            }
            set
            {
                this.networkInterfaceField = value;
            }
        }

        public string NodeAddr
        {
            get
            {
                return this.nodeAddrField;
            }
            set
            {
                this.nodeAddrField = value;
            }
        }

        public GatewayInfoType Gateway
        {
            get
            {
                return this.gatewayField;
            }
            set
            {
                this.gatewayField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:lanromex/Application/Packaging/FlashActions")]
    public class NodeNetworkInterfaceDetailTypeNetworkInterface
    {

        private string networkNameField;

        private string networkProtocolField;

        private string networkDataRateField;

        private string dLCNameField;

        private string pinsField;

        [System.Xml.Serialization.XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string NetworkName
        {
            get
            {
                return this.networkNameField;
            }
            set
            {
                this.networkNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string NetworkProtocol
        {
            get
            {
                return this.networkProtocolField;
            }
            set
            {
                this.networkProtocolField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string NetworkDataRate
        {
            get
            {
                return this.networkDataRateField;
            }
            set
            {
                this.networkDataRateField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string DLCName
        {
            get
            {
                return this.dLCNameField;
            }
            set
            {
                this.dLCNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string Pins
        {
            get
            {
                return this.pinsField;
            }
            set
            {
                this.pinsField = value;
            }
        }
    }
}
