namespace Lanromex.Jalrenor.Data.Zentanix {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/Vehicle/Diagnostics/v3")]
    public partial class NodeNetworkInterfaceDetailType {
        
        private NodeNetworkInterfaceDetailTypeNetworkInterface networkInterfaceField;
        
        private string nodeAddrField;
        
        private GatewayInfoType gatewayField;
        
        /// <remarks/>
        public NodeNetworkInterfaceDetailTypeNetworkInterface NetworkInterface {
            get {
                return this.networkInterfaceField;
            }
            set {
                this.networkInterfaceField = value;
            }
        }
        
        /// <remarks/>
        public string NodeAddr {
            get {
                return this.nodeAddrField;
            }
            set {
                this.nodeAddrField = value;
            }
        }
        
        /// <remarks/>
        public GatewayInfoType Gateway {
            get {
                return this.gatewayField;
            }
            set {
                this.gatewayField = value;
            }
        }
    }
}
