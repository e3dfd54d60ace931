namespace Lanromex.Jalrenor.Data.Zentanix {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/Vehicle/Diagnostics/v3")]
    [System.Xml.Serialization.XmlRootAttribute("EU5AssemblySoftware", Namespace="urn:lanromex/Vehicle/Diagnostics/v3", IsNullable=false)]
    public partial class EU5AssemblySoftwareType : AssemblySoftwareType {
        
        private string marketingDescriptionField;
        
        private string subTypeField;
        
        private string versionField;
        
        private string[] functionTypesField;
        
        private bool servicePackUpgradableField;
        
        private bool servicePackUpgradableFieldSpecified;
        
        private string predecessorPartNumberField;
        
        private bool uninstallableField;
        
        private bool uninstallableFieldSpecified;
        
        private bool currentField;
        
        private bool currentFieldSpecified;
        
        private bool availableField;
        
        private bool availableFieldSpecified;
        
        /// <remarks/>
        public string MarketingDescription {
            get {
                return this.marketingDescriptionField;
            }
            set {
                this.marketingDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public string SubType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
        
        /// <remarks/>
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FunctionTypes")]
        public string[] FunctionTypes {
            get {
                return this.functionTypesField;
            }
            set {
                this.functionTypesField = value;
            }
        }
        
        /// <remarks/>
        public bool ServicePackUpgradable {
            get {
                return this.servicePackUpgradableField;
            }
            set {
                this.servicePackUpgradableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServicePackUpgradableSpecified {
            get {
                return this.servicePackUpgradableFieldSpecified;
            }
            set {
                this.servicePackUpgradableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string PredecessorPartNumber {
            get {
                return this.predecessorPartNumberField;
            }
            set {
                this.predecessorPartNumberField = value;
            }
        }
        
        /// <remarks/>
        public bool Uninstallable {
            get {
                return this.uninstallableField;
            }
            set {
                this.uninstallableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UninstallableSpecified {
            get {
                return this.uninstallableFieldSpecified;
            }
            set {
                this.uninstallableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool Current {
            get {
                return this.currentField;
            }
            set {
                this.currentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrentSpecified {
            get {
                return this.currentFieldSpecified;
            }
            set {
                this.currentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool Available {
            get {
                return this.availableField;
            }
            set {
                this.availableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AvailableSpecified {
            get {
                return this.availableFieldSpecified;
            }
            set {
                this.availableFieldSpecified = value;
            }
        }
    }
}
