namespace Lanromex.Jalrenor.Data.Zentanix {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/Vehicle/Diagnostics/v3")]
    [System.Xml.Serialization.XmlRootAttribute("EU5Assembly", Namespace="urn:lanromex/Vehicle/Diagnostics/v3", IsNullable=false)]
    public partial class EU5AssemblyType : AssemblyType {
        
        private string availableAssemblyField;
        
        private string currentAssemblyField;
        
        /// <remarks/>
        public string AvailableAssembly {
            get {
                return this.availableAssemblyField;
            }
            set {
                this.availableAssemblyField = value;
            }
        }
        
        /// <remarks/>
        public string CurrentAssembly {
            get {
                return this.currentAssemblyField;
            }
            set {
                this.currentAssemblyField = value;
            }
        }
    }
}
