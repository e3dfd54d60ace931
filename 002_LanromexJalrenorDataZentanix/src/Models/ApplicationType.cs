namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/Application/Packaging/v2")]
    public class ApplicationType {
        
        private ApplicationResourceType applicationResourceField;
        
        private ApplicationResourceType[] resourceManifestField;
        
        private ApplicationPackagingInfoType applicationPackagingInfoField;
        
        private string applicationIDField;
        
        private string languageCodeField;
        
        private string countryCodeField;
        
        private string uidField;
        
        private string moidrefField;
        
        private bool isSecureAppField;

        private bool isSecureAppFieldSpecified;

        private bool isOfflineField;

        private bool isOfflineFieldSpecified;

        private bool isDataNeutralField;

        private bool isDataNeutralFieldSpecified;

        private bool softwarePredownloadField;

        private bool softwarePredownloadFieldSpecified;

        private string titleField;
        
        private string descopField;
        
        private string versionField;
        
        private string nextOtxIDField;
        
        private string applicationTypeField;
        
        private string functionTypeField;
        
        /// <remarks/>
        public ApplicationResourceType ApplicationResource {
            get {
                return this.applicationResourceField;
            }
            set {
                this.applicationResourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ApplicationResource", IsNullable=false)]
        public ApplicationResourceType[] ResourceManifest {
            get {
                return this.resourceManifestField;
            }
            set {
                this.resourceManifestField = value;
            }
        }
        
        /// <remarks/>
        public ApplicationPackagingInfoType ApplicationPackagingInfo {
            get {
                return this.applicationPackagingInfoField;
            }
            set {
                this.applicationPackagingInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string applicationID {
            get {
                return this.applicationIDField;
            }
            set {
                this.applicationIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string languageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string countryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uid {
            get {
                return this.uidField;
            }
            set {
                this.uidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string moidref {
            get {
                return this.moidrefField;
            }
            set {
                this.moidrefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isSecureApp {
            get {
                return this.isSecureAppField;
            }
            set {
                this.isSecureAppField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isSecureAppSpecified {
            get {
                return this.isSecureAppFieldSpecified;
            }
            set {
                this.isSecureAppFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isOffline {
            get {
                return this.isOfflineField;
            }
            set {
                this.isOfflineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isOfflineSpecified {
            get {
                return this.isOfflineFieldSpecified;
            }
            set {
                this.isOfflineFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isDataNeutral {
            get {
                return this.isDataNeutralField;
            }
            set {
                this.isDataNeutralField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isDataNeutralSpecified {
            get {
                return this.isDataNeutralFieldSpecified;
            }
            set {
                this.isDataNeutralFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool softwarePredownload {
            get {
                return this.softwarePredownloadField;
            }
            set {
                this.softwarePredownloadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool softwarePredownloadSpecified {
            get {
                return this.softwarePredownloadFieldSpecified;
            }
            set {
                this.softwarePredownloadFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string descop {
            get {
                return this.descopField;
            }
            set {
                this.descopField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nextOtxID {
            get {
                return this.nextOtxIDField;
            }
            set {
                this.nextOtxIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string applicationType {
            get {
                return this.applicationTypeField;
            }
            set {
                this.applicationTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string functionType {
            get {
                return this.functionTypeField;
            }
            set {
                this.functionTypeField = value;
            }
        }
    }
}
