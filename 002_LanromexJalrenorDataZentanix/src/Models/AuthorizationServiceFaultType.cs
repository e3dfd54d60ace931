namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/interface/Authorization/Service/v1")]
    [System.Xml.Serialization.XmlRootAttribute("AuthorizationServiceFault", Namespace="urn:lanromex/interface/Authorization/Service/v1", IsNullable=false)]
    public class AuthorizationServiceFaultType {
        
        private string messageField;
        
        /// <remarks/>
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
}
