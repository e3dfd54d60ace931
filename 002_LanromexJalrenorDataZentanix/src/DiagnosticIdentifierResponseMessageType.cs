namespace Lanromex.Jalrenor.Data.Zentanix {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/Vehicle/Diagnostics/v3")]
    [System.Xml.Serialization.XmlRootAttribute("DiagnosticIdentifierResponseMessage", Namespace="urn:lanromex/Vehicle/Diagnostics/v3", IsNullable=false)]
    public partial class DiagnosticIdentifierResponseMessageType {
        
        private string responseField;
        
        /// <remarks/>
        public string Response {
            get {
                return this.responseField;
            }
            set {
                this.responseField = value;
            }
        }
    }
}
