namespace Lanromex.Jalrenor.Data.Zentanix {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/Vehicle/Diagnostics/v3")]
    [System.Xml.Serialization.XmlRootAttribute("DiagnosticIdentifierResponse", Namespace="urn:lanromex/Vehicle/Diagnostics/v3", IsNullable=false)]
    public partial class DiagnosticIdentifierResponseType : DiagnosticIdentifierType {
        
        private DiagnosticIdentifierResponseMessageType responseMessageField;
        
        private ModifiedResponseType modifiedResponseField;
        
        private DiagnosticIdentifierResponseType[] complianceDiagnosticIdentifiersField;
        
        private string stateField;
        
        /// <remarks/>
        public DiagnosticIdentifierResponseMessageType ResponseMessage {
            get {
                return this.responseMessageField;
            }
            set {
                this.responseMessageField = value;
            }
        }
        
        /// <remarks/>
        public ModifiedResponseType ModifiedResponse {
            get {
                return this.modifiedResponseField;
            }
            set {
                this.modifiedResponseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("DiagnosticIdentifierResponse", IsNullable=false)]
        public DiagnosticIdentifierResponseType[] ComplianceDiagnosticIdentifiers {
            get {
                return this.complianceDiagnosticIdentifiersField;
            }
            set {
                this.complianceDiagnosticIdentifiersField = value;
            }
        }
        
        /// <remarks/>
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
    }
}
