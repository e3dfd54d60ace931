namespace Lanromex.Jalrenor.Data.Zentanix {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/Vehicle/Diagnostics/v3")]
    [System.Xml.Serialization.XmlRootAttribute("ModifiedResponse", Namespace="urn:lanromex/Vehicle/Diagnostics/v3", IsNullable=false)]
    public partial class ModifiedResponseType {
        
        private string modifiedResponseField;
        
        private bool modifiedField;
        
        private bool modifiedFieldSpecified;
        
        /// <remarks/>
        public string ModifiedResponse {
            get {
                return this.modifiedResponseField;
            }
            set {
                this.modifiedResponseField = value;
            }
        }
        
        /// <remarks/>
        public bool Modified {
            get {
                return this.modifiedField;
            }
            set {
                this.modifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ModifiedSpecified {
            get {
                return this.modifiedFieldSpecified;
            }
            set {
                this.modifiedFieldSpecified = value;
            }
        }
    }
}
