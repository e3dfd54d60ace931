namespace Lanromex.Jalrenor.Data.Zentanix {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/Vehicle/Diagnostics/v3")]
    [System.Xml.Serialization.XmlRootAttribute("Assembly", Namespace="urn:lanromex/Vehicle/Diagnostics/v3", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EU5AssemblyType))]
    public partial class AssemblyType {
        
        private AssemblySoftwareType[] assemblySoftwareField;
        
        private string assemblyType1Field;
        
        private string nodeAddressField;
        
        private HasActionIDType hasActionIDField;
        
        private PrecedenceElementType hasActionConditionField;
        
        private string[] coordinatedAssembliesField;
        
        private ModifiedConfigType[] modifiedConfigField;
        
        private HardwareType[] hardwarePartNumberField;
        
        private string directivesFileDownloadIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("AssemblySoftware", IsNullable=false)]
        public AssemblySoftwareType[] AssemblySoftware {
            get {
                return this.assemblySoftwareField;
            }
            set {
                this.assemblySoftwareField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AssemblyType")]
        public string AssemblyType1 {
            get {
                return this.assemblyType1Field;
            }
            set {
                this.assemblyType1Field = value;
            }
        }
        
        /// <remarks/>
        public string NodeAddress {
            get {
                return this.nodeAddressField;
            }
            set {
                this.nodeAddressField = value;
            }
        }
        
        /// <remarks/>
        public HasActionIDType HasActionID {
            get {
                return this.hasActionIDField;
            }
            set {
                this.hasActionIDField = value;
            }
        }
        
        /// <remarks/>
        public PrecedenceElementType HasActionCondition {
            get {
                return this.hasActionConditionField;
            }
            set {
                this.hasActionConditionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CoordinatedAssemblies")]
        public string[] CoordinatedAssemblies {
            get {
                return this.coordinatedAssembliesField;
            }
            set {
                this.coordinatedAssembliesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ModifiedConfig")]
        public ModifiedConfigType[] ModifiedConfig {
            get {
                return this.modifiedConfigField;
            }
            set {
                this.modifiedConfigField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("HardwarePartNumber")]
        public HardwareType[] HardwarePartNumber {
            get {
                return this.hardwarePartNumberField;
            }
            set {
                this.hardwarePartNumberField = value;
            }
        }
        
        /// <remarks/>
        public string DirectivesFileDownloadId {
            get {
                return this.directivesFileDownloadIdField;
            }
            set {
                this.directivesFileDownloadIdField = value;
            }
        }
    }
}
