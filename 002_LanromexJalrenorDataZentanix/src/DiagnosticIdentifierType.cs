namespace Lanromex.Jalrenor.Data.Zentanix {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/Vehicle/Diagnostics/v3")]
    [System.Xml.Serialization.XmlRootAttribute("DiagnosticIdentifier", Namespace="urn:lanromex/Vehicle/Diagnostics/v3", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DiagnosticIdentifierResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DiagnosticIdentifierRequestType))]
    public partial class DiagnosticIdentifierType {
        
        private string identifierField;
        
        private string typeField;
        
        private bool configField;
        
        private bool configFieldSpecified;
        
        private string didFormatField;
        
        /// <remarks/>
        public string Identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
            }
        }
        
        /// <remarks/>
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public bool Config {
            get {
                return this.configField;
            }
            set {
                this.configField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConfigSpecified {
            get {
                return this.configFieldSpecified;
            }
            set {
                this.configFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string didFormat {
            get {
                return this.didFormatField;
            }
            set {
                this.didFormatField = value;
            }
        }
    }
}
