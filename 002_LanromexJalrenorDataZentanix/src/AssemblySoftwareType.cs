namespace Lanromex.Jalrenor.Data.Zentanix {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/Vehicle/Diagnostics/v3")]
    [System.Xml.Serialization.XmlRootAttribute("AssemblySoftware", Namespace="urn:lanromex/Vehicle/Diagnostics/v3", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EU5AssemblySoftwareType))]
    public partial class AssemblySoftwareType {
        
        private string idField;
        
        private SoftwareTypeEnum softwareTypeField;
        
        private bool softwareTypeFieldSpecified;
        
        private string softwareField;
        
        private string didValueField;
        
        private AssemblySoftwareType[] supportingSoftwareField;
        
        private string urlField;
        
        private long softwareSizeField;
        
        private bool softwareSizeFieldSpecified;
        
        private long runtimeSizeField;
        
        private bool runtimeSizeFieldSpecified;
        
        private string nodeAddressField;
        
        private int flashSequenceField;
        
        private bool flashSequenceFieldSpecified;
        
        private bool currentField;
        
        private bool currentFieldSpecified;
        
        private string versionField;
        
        private string subtypeField;
        
        private long binaryFileROMSizeField;
        
        private bool binaryFileROMSizeFieldSpecified;
        
        private string marketingDescriptionField;
        
        private string[] functionTypesField;
        
        private bool uninstallableField;
        
        private bool uninstallableFieldSpecified;
        
        private string predecessorPartNumberField;
        
        private bool availableField;
        
        private bool availableFieldSpecified;
        
        private string computedChecksumField;
        
        private string md5ChecksumField;
        
        private bool vinSpecificField;
        
        private bool vinSpecificFieldSpecified;
        
        private NodeNetworkInterfaceDetailType[] programmingNetworkInterfaceField;
        
        /// <remarks/>
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public SoftwareTypeEnum SoftwareType {
            get {
                return this.softwareTypeField;
            }
            set {
                this.softwareTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SoftwareTypeSpecified {
            get {
                return this.softwareTypeFieldSpecified;
            }
            set {
                this.softwareTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string Software {
            get {
                return this.softwareField;
            }
            set {
                this.softwareField = value;
            }
        }
        
        /// <remarks/>
        public string DidValue {
            get {
                return this.didValueField;
            }
            set {
                this.didValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("AssemblySoftware", IsNullable=false)]
        public AssemblySoftwareType[] SupportingSoftware {
            get {
                return this.supportingSoftwareField;
            }
            set {
                this.supportingSoftwareField = value;
            }
        }
        
        /// <remarks/>
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        /// <remarks/>
        public long SoftwareSize {
            get {
                return this.softwareSizeField;
            }
            set {
                this.softwareSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SoftwareSizeSpecified {
            get {
                return this.softwareSizeFieldSpecified;
            }
            set {
                this.softwareSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long RuntimeSize {
            get {
                return this.runtimeSizeField;
            }
            set {
                this.runtimeSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RuntimeSizeSpecified {
            get {
                return this.runtimeSizeFieldSpecified;
            }
            set {
                this.runtimeSizeFieldSpecified = value;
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
        public int flashSequence {
            get {
                return this.flashSequenceField;
            }
            set {
                this.flashSequenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flashSequenceSpecified {
            get {
                return this.flashSequenceFieldSpecified;
            }
            set {
                this.flashSequenceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool current {
            get {
                return this.currentField;
            }
            set {
                this.currentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool currentSpecified {
            get {
                return this.currentFieldSpecified;
            }
            set {
                this.currentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        public string subtype {
            get {
                return this.subtypeField;
            }
            set {
                this.subtypeField = value;
            }
        }
        
        /// <remarks/>
        public long binaryFileROMSize {
            get {
                return this.binaryFileROMSizeField;
            }
            set {
                this.binaryFileROMSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool binaryFileROMSizeSpecified {
            get {
                return this.binaryFileROMSizeFieldSpecified;
            }
            set {
                this.binaryFileROMSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string marketingDescription {
            get {
                return this.marketingDescriptionField;
            }
            set {
                this.marketingDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("functionTypes")]
        public string[] functionTypes {
            get {
                return this.functionTypesField;
            }
            set {
                this.functionTypesField = value;
            }
        }
        
        /// <remarks/>
        public bool uninstallable {
            get {
                return this.uninstallableField;
            }
            set {
                this.uninstallableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool uninstallableSpecified {
            get {
                return this.uninstallableFieldSpecified;
            }
            set {
                this.uninstallableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string predecessorPartNumber {
            get {
                return this.predecessorPartNumberField;
            }
            set {
                this.predecessorPartNumberField = value;
            }
        }
        
        /// <remarks/>
        public bool available {
            get {
                return this.availableField;
            }
            set {
                this.availableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool availableSpecified {
            get {
                return this.availableFieldSpecified;
            }
            set {
                this.availableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string computedChecksum {
            get {
                return this.computedChecksumField;
            }
            set {
                this.computedChecksumField = value;
            }
        }
        
        /// <remarks/>
        public string md5Checksum {
            get {
                return this.md5ChecksumField;
            }
            set {
                this.md5ChecksumField = value;
            }
        }
        
        /// <remarks/>
        public bool vinSpecific {
            get {
                return this.vinSpecificField;
            }
            set {
                this.vinSpecificField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vinSpecificSpecified {
            get {
                return this.vinSpecificFieldSpecified;
            }
            set {
                this.vinSpecificFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("programmingNetworkInterface")]
        public NodeNetworkInterfaceDetailType[] programmingNetworkInterface {
            get {
                return this.programmingNetworkInterfaceField;
            }
            set {
                this.programmingNetworkInterfaceField = value;
            }
        }
    }
}
