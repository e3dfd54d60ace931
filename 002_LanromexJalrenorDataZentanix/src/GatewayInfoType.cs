namespace Lanromex.Jalrenor.Data.Zentanix {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/Vehicle/Diagnostics/v3")]
    public partial class GatewayInfoType {
        
        private string gatewayNodeIDField;
        
        private string gatewayTypeField;
        
        /// <remarks/>
        public string GatewayNodeID {
            get {
                return this.gatewayNodeIDField;
            }
            set {
                this.gatewayNodeIDField = value;
            }
        }
        
        /// <remarks/>
        public string GatewayType {
            get {
                return this.gatewayTypeField;
            }
            set {
                this.gatewayTypeField = value;
            }
        }
    }
}
