namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1", IsNullable=false)]
    public class vehicleTopology {
        
        private object[] itemsField;
        
        private ItemsChoiceType6[] itemsElementNameField;

        [System.Xml.Serialization.XmlElementAttribute("coordinatedFlashAppList", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("currentDidList", typeof(nodeResponse), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("currentDidListReadState", typeof(topologyReadState))]
        [System.Xml.Serialization.XmlElementAttribute("flashActionList", typeof(flashAction), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("flashActionListReadState", typeof(topologyReadState))]
        [System.Xml.Serialization.XmlElementAttribute("intersectMapping", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("odxmdxMapping", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("optimisedDidList", typeof(nodeRequest), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("optimisedDidListReadState", typeof(topologyReadState))]
        [System.Xml.Serialization.XmlElementAttribute("vehicleReadCurrentDidList", typeof(nodeResponse), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("vehicleReadCurrentDidListReadState", typeof(topologyReadState))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType6[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1", IsNullable=false)]
    public class nodeResponse {
        
        private node nodeField;
        
        private didResponse[] didResponsesField;
        
        private bool positiveResponsesField;
        
        private testerAccessInterface[] testerAccessInterfaceField;

        public node node {
            get {
                return this.nodeField;
            }
            set {
                this.nodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("didResponses", IsNullable=true)]
        public didResponse[] didResponses {
            get {
                return this.didResponsesField;
            }
            set {
                this.didResponsesField = value;
            }
        }
        
        public bool positiveResponses {
            get {
                return this.positiveResponsesField;
            }
            set {
                this.positiveResponsesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("testerAccessInterface", IsNullable=true)]
        public testerAccessInterface[] testerAccessInterface {
            get {
                return this.testerAccessInterfaceField;
            }
            set {
                this.testerAccessInterfaceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1", IsNullable=false)]
    public class didResponse {
        
        private did didField;
        
        private object responseField;
        
        private responseStateType stateField;
        
        private bool stateFieldSpecified;
        
        private modifiedResponse modifiedResponseField;
        
        private didResponse[] complianceDidsField;

        public did did {
            get {
                return this.didField;
            }
            set {
                this.didField = value;
            }
        }
        
        public object response {
            get {
                return this.responseField;
            }
            set {
                this.responseField = value;
            }
        }
        
        public responseStateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
        
        public modifiedResponse modifiedResponse {
            get {
                return this.modifiedResponseField;
            }
            set {
                this.modifiedResponseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("complianceDids", IsNullable=true)]
        public didResponse[] complianceDids {
            get {
                return this.complianceDidsField;
            }
            set {
                this.complianceDidsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1", IsNullable=false)]
    public class did {
        
        private string identifierField;
        
        private int identifierIntField;
        
        private string didTypeField;
        
        private bool isConfigField;
        
        private bool isXTypeDidField;
        
        private didSoftware[] softwareField;

        public string identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
            }
        }
        
        public int identifierInt {
            get {
                return this.identifierIntField;
            }
            set {
                this.identifierIntField = value;
            }
        }
        
        public string didType {
            get {
                return this.didTypeField;
            }
            set {
                this.didTypeField = value;
            }
        }
        
        public bool isConfig {
            get {
                return this.isConfigField;
            }
            set {
                this.isConfigField = value;
            }
        }
        
        public bool isXTypeDid {
            get {
                return this.isXTypeDidField;
            }
            set {
                this.isXTypeDidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("software", IsNullable=true)]
        public didSoftware[] software {
            get {
                return this.softwareField;
            }
            set {
                this.softwareField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1", IsNullable=false)]
    public class didSoftware {
        
        private string didTypeField;
        
        private string checksumField;
        
        private string softwareURLField;
        
        private string fileSignatureField;
        
        private string mappedFeaturesField;
        
        private string descriptionField;
        
        private string eulaDocumentURLField;
        
        private string marketingDescriptionField;
        
        private string didValueField;
        
        private string typeField;
        
        private string versionField;
        
        private string partNumberField;
        
        private long binaryFileROMSizeField;
        
        private bool binaryFileROMSizeFieldSpecified;
        
        private long runtimeSizeField;
        
        private bool runtimeSizeFieldSpecified;
        
        private long softwareSizeField;
        
        private bool softwareSizeFieldSpecified;
        
        private bool uninstallableField;
        
        private bool partDiscontinuedField;
        
        private string subTypeField;
        
        private string maxLanguagesField;
        
        private ecuDidSoftwareType[] supportingSoftwaresField;
        
        private didSoftwareStateType[] statesField;
        
        private string[] functionTypesField;
        
        private didWrapperDocType[] wrapperDocsField;
        
        private string[] languageCodesField;

        public string didType {
            get {
                return this.didTypeField;
            }
            set {
                this.didTypeField = value;
            }
        }
        
        public string checksum {
            get {
                return this.checksumField;
            }
            set {
                this.checksumField = value;
            }
        }
        
        public string softwareURL {
            get {
                return this.softwareURLField;
            }
            set {
                this.softwareURLField = value;
            }
        }
        
        public string fileSignature {
            get {
                return this.fileSignatureField;
            }
            set {
                this.fileSignatureField = value;
            }
        }
        
        public string mappedFeatures {
            get {
                return this.mappedFeaturesField;
            }
            set {
                this.mappedFeaturesField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string eulaDocumentURL {
            get {
                return this.eulaDocumentURLField;
            }
            set {
                this.eulaDocumentURLField = value;
            }
        }
        
        public string marketingDescription {
            get {
                return this.marketingDescriptionField;
            }
            set {
                this.marketingDescriptionField = value;
            }
        }
        
        public string didValue {
            get {
                return this.didValueField;
            }
            set {
                this.didValueField = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public string partNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
            }
        }
        
        public long binaryFileROMSize {
            get {
                return this.binaryFileROMSizeField;
            }
            set {
                this.binaryFileROMSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool binaryFileROMSizeSpecified {
            get {
                return this.binaryFileROMSizeFieldSpecified;
            }
            set {
                this.binaryFileROMSizeFieldSpecified = value;
            }
        }
        
        public long runtimeSize {
            get {
                return this.runtimeSizeField;
            }
            set {
                this.runtimeSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool runtimeSizeSpecified {
            get {
                return this.runtimeSizeFieldSpecified;
            }
            set {
                this.runtimeSizeFieldSpecified = value;
            }
        }
        
        public long softwareSize {
            get {
                return this.softwareSizeField;
            }
            set {
                this.softwareSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool softwareSizeSpecified {
            get {
                return this.softwareSizeFieldSpecified;
            }
            set {
                this.softwareSizeFieldSpecified = value;
            }
        }
        
        public bool uninstallable {
            get {
                return this.uninstallableField;
            }
            set {
                this.uninstallableField = value;
            }
        }
        
        public bool partDiscontinued {
            get {
                return this.partDiscontinuedField;
            }
            set {
                this.partDiscontinuedField = value;
            }
        }
        
        public string subType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string maxLanguages {
            get {
                return this.maxLanguagesField;
            }
            set {
                this.maxLanguagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("supportingSoftwares", IsNullable=true)]
        public ecuDidSoftwareType[] supportingSoftwares {
            get {
                return this.supportingSoftwaresField;
            }
            set {
                this.supportingSoftwaresField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("states", IsNullable=true)]
        public didSoftwareStateType[] states {
            get {
                return this.statesField;
            }
            set {
                this.statesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("functionTypes", IsNullable=true)]
        public string[] functionTypes {
            get {
                return this.functionTypesField;
            }
            set {
                this.functionTypesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("wrapperDocs", IsNullable=true)]
        public didWrapperDocType[] wrapperDocs {
            get {
                return this.wrapperDocsField;
            }
            set {
                this.wrapperDocsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("languageCodes", IsNullable=true)]
        public string[] languageCodes {
            get {
                return this.languageCodesField;
            }
            set {
                this.languageCodesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1", IsNullable=false)]
    public class ecuDidSoftwareType {
        
        private bool currentField;
        
        private bool availableField;
        
        private string flashSequenceField;
        
        private bool vinSpecificDIDField;
        
        private bool servicePackUpgradableField;
        
        private bool dealerVisitRequiredField;
        
        private bool sellableField;
        
        private string predecessorPartNumberField;
        
        private string unlockerPartNumberField;

        public bool current {
            get {
                return this.currentField;
            }
            set {
                this.currentField = value;
            }
        }
        
        public bool available {
            get {
                return this.availableField;
            }
            set {
                this.availableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string flashSequence {
            get {
                return this.flashSequenceField;
            }
            set {
                this.flashSequenceField = value;
            }
        }
        
        public bool vinSpecificDID {
            get {
                return this.vinSpecificDIDField;
            }
            set {
                this.vinSpecificDIDField = value;
            }
        }
        
        public bool servicePackUpgradable {
            get {
                return this.servicePackUpgradableField;
            }
            set {
                this.servicePackUpgradableField = value;
            }
        }
        
        public bool dealerVisitRequired {
            get {
                return this.dealerVisitRequiredField;
            }
            set {
                this.dealerVisitRequiredField = value;
            }
        }
        
        public bool sellable {
            get {
                return this.sellableField;
            }
            set {
                this.sellableField = value;
            }
        }
        
        public string predecessorPartNumber {
            get {
                return this.predecessorPartNumberField;
            }
            set {
                this.predecessorPartNumberField = value;
            }
        }
        
        public string unlockerPartNumber {
            get {
                return this.unlockerPartNumberField;
            }
            set {
                this.unlockerPartNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1", IsNullable=false)]
    public class didSoftwareStateType {
        
        private string stateField;
        
        private string timestampField;

        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        public string timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1", IsNullable=false)]
    public class didWrapperDocType {
        
        private string operatingSystemField;
        
        private string subOperatingSystemField;
        
        private string revisionField;
        
        private string fileDownloadIdField;
        
        private string originalFileNameField;
        
        private string fileDateModifiedField;
        
        private string fileSignatureField;
        
        private string wrapperDocumentLinkField;
        
        private string documentDescriptionField;

        public string operatingSystem {
            get {
                return this.operatingSystemField;
            }
            set {
                this.operatingSystemField = value;
            }
        }
        
        public string subOperatingSystem {
            get {
                return this.subOperatingSystemField;
            }
            set {
                this.subOperatingSystemField = value;
            }
        }
        
        public string revision {
            get {
                return this.revisionField;
            }
            set {
                this.revisionField = value;
            }
        }
        
        public string fileDownloadId {
            get {
                return this.fileDownloadIdField;
            }
            set {
                this.fileDownloadIdField = value;
            }
        }
        
        public string originalFileName {
            get {
                return this.originalFileNameField;
            }
            set {
                this.originalFileNameField = value;
            }
        }
        
        public string fileDateModified {
            get {
                return this.fileDateModifiedField;
            }
            set {
                this.fileDateModifiedField = value;
            }
        }
        
        public string fileSignature {
            get {
                return this.fileSignatureField;
            }
            set {
                this.fileSignatureField = value;
            }
        }
        
        public string wrapperDocumentLink {
            get {
                return this.wrapperDocumentLinkField;
            }
            set {
                this.wrapperDocumentLinkField = value;
            }
        }
        
        public string documentDescription {
            get {
                return this.documentDescriptionField;
            }
            set {
                this.documentDescriptionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    public class modifiedResponse {
        
        private string modifiedResponse1Field;
        
        private bool modifiedField;

        [System.Xml.Serialization.XmlElementAttribute("modifiedResponse")]
        public string modifiedResponse1 {
            get {
                return this.modifiedResponse1Field;
            }
            set {
                this.modifiedResponse1Field = value;
            }
        }
        
        public bool modified {
            get {
                return this.modifiedField;
            }
            set {
                this.modifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1", IsNullable=false)]
    public class testerAccessInterface {
        
        private networkType networkTypeField;
        
        private bool networkTypeFieldSpecified;
        
        private networkProtocol networkProtocolField;
        
        private bool networkProtocolFieldSpecified;
        
        private double networkDataRateField;
        
        private bool networkDataRateFieldSpecified;
        
        private System.Nullable<dlcName> dlcNameField;
        
        private bool dlcNameFieldSpecified;
        
        private string[] pinsField;

        public networkType networkType {
            get {
                return this.networkTypeField;
            }
            set {
                this.networkTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool networkTypeSpecified {
            get {
                return this.networkTypeFieldSpecified;
            }
            set {
                this.networkTypeFieldSpecified = value;
            }
        }
        
        public networkProtocol networkProtocol {
            get {
                return this.networkProtocolField;
            }
            set {
                this.networkProtocolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool networkProtocolSpecified {
            get {
                return this.networkProtocolFieldSpecified;
            }
            set {
                this.networkProtocolFieldSpecified = value;
            }
        }
        
        public double networkDataRate {
            get {
                return this.networkDataRateField;
            }
            set {
                this.networkDataRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool networkDataRateSpecified {
            get {
                return this.networkDataRateFieldSpecified;
            }
            set {
                this.networkDataRateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<dlcName> dlcName {
            get {
                return this.dlcNameField;
            }
            set {
                this.dlcNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dlcNameSpecified {
            get {
                return this.dlcNameFieldSpecified;
            }
            set {
                this.dlcNameFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pins", DataType="integer", IsNullable=true)]
        public string[] pins {
            get {
                return this.pinsField;
            }
            set {
                this.pinsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1", IsNullable=false)]
    public class flashAction {
        
        private object[] itemsField;
        
        private ItemsChoiceType5[] itemsElementNameField;

        [System.Xml.Serialization.XmlElementAttribute("assemblies", typeof(assembly), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("coordinatedFlashAppList", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("description", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("id", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("intersectMapping", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("odxmdxMapping", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("parser", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("rationalMnemonicGroupName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("revision", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("targetNode", typeof(int))]
        [System.Xml.Serialization.XmlElementAttribute("tsbSequence", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("tsbSequenceNumber", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("tsbYear", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("wersConcern", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType5[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1", IsNullable=false)]
    public class assembly {
        
        private object[] itemsField;
        
        private ItemsChoiceType4[] itemsElementNameField;

        [System.Xml.Serialization.XmlElementAttribute("assemblyType", typeof(assemblyType))]
        [System.Xml.Serialization.XmlElementAttribute("availableAssembly", typeof(object))]
        [System.Xml.Serialization.XmlElementAttribute("coordinatedAssemblies", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("currentAssembly", typeof(object))]
        [System.Xml.Serialization.XmlElementAttribute("directivesFileDownloadId", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("hardware", typeof(assemblyHardware), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("hasActionCondition", typeof(precedenceElementType))]
        [System.Xml.Serialization.XmlElementAttribute("hasActionID", typeof(hasActionID))]
        [System.Xml.Serialization.XmlElementAttribute("node", typeof(node))]
        [System.Xml.Serialization.XmlElementAttribute("nodeAddress", typeof(object))]
        [System.Xml.Serialization.XmlElementAttribute("software", typeof(assemblySoftware), IsNullable=true)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType4[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1", IsNullable=false)]
    public class assemblyHardware {
        
        private object partNumberField;
        
        private object[] servicePartsField;

        public object partNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serviceParts", IsNullable=true)]
        public object[] serviceParts {
            get {
                return this.servicePartsField;
            }
            set {
                this.servicePartsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    public class precedenceElementType {
        
        private object itemField;
        
        private additionalConditionsType[] additionalConditionsField;
        
        private bool negationField;
        
        public precedenceElementType() {
            this.negationField = false;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("firstCondition", typeof(conditionType))]
        [System.Xml.Serialization.XmlElementAttribute("precedenceGroup", typeof(precedenceElementType))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("additionalConditions")]
        public additionalConditionsType[] additionalConditions {
            get {
                return this.additionalConditionsField;
            }
            set {
                this.additionalConditionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool negation {
            get {
                return this.negationField;
            }
            set {
                this.negationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    public class conditionType {
        
        private string conditionType1Field;
        
        private string formatField;
        
        private string nodeAddrField;
        
        private string gatewayNodeIDField;
        
        private string didValueField;
        
        private string questionIdField;
        
        private string questionTextField;
        
        private string logicalOperatorField;
        
        private string[] itemsField;
        
        private ItemsChoiceType3[] itemsElementNameField;

        [System.Xml.Serialization.XmlElementAttribute("conditionType")]
        public string conditionType1 {
            get {
                return this.conditionType1Field;
            }
            set {
                this.conditionType1Field = value;
            }
        }
        
        public string format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        public string nodeAddr {
            get {
                return this.nodeAddrField;
            }
            set {
                this.nodeAddrField = value;
            }
        }
        
        public string gatewayNodeID {
            get {
                return this.gatewayNodeIDField;
            }
            set {
                this.gatewayNodeIDField = value;
            }
        }
        
        public string didValue {
            get {
                return this.didValueField;
            }
            set {
                this.didValueField = value;
            }
        }
        
        public string questionId {
            get {
                return this.questionIdField;
            }
            set {
                this.questionIdField = value;
            }
        }
        
        public string questionText {
            get {
                return this.questionTextField;
            }
            set {
                this.questionTextField = value;
            }
        }
        
        public string logicalOperator {
            get {
                return this.logicalOperatorField;
            }
            set {
                this.logicalOperatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("maximumTarget", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("minimumTarget", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("target", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public string[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType3[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
}
