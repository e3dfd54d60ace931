namespace Lanromex.Jalrenor.Data.Zentanix {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/Vehicle/Diagnostics/v3")]
    [System.Xml.Serialization.XmlRootAttribute("DiagnosticIdentifierRequest", Namespace="urn:lanromex/Vehicle/Diagnostics/v3", IsNullable=false)]
    public partial class DiagnosticIdentifierRequestType : DiagnosticIdentifierType {
        
        private string formatField;
        
        private DiagnosticIdentifierRequestType[] complianceDiagnosticIdentifiersField;
        
        /// <remarks/>
        public string Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("DiagnosticIdentifierRequest", IsNullable=false)]
        public DiagnosticIdentifierRequestType[] ComplianceDiagnosticIdentifiers {
            get {
                return this.complianceDiagnosticIdentifiersField;
            }
            set {
                this.complianceDiagnosticIdentifiersField = value;
            }
        }
    }
}
