namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:lanromex/interface/Application/Packaging/v2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:lanromex/interface/Application/Packaging/v2", IsNullable=false)]
    public class GetValidationApplicationManifestRequest {
        
        private GetApplicationManifestRequestType getApplicationManifestRequestTypeField;
        
        private string nodeAddressField;
        
        private OTXTypeType oTXTypeField;
        
        private byte[] oTXApplicationAttachmentField;
        
        /// <remarks/>
        public GetApplicationManifestRequestType GetApplicationManifestRequestType {
            get {
                return this.getApplicationManifestRequestTypeField;
            }
            set {
                this.getApplicationManifestRequestTypeField = value;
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
        public OTXTypeType OTXType {
            get {
                return this.oTXTypeField;
            }
            set {
                this.oTXTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] OTXApplicationAttachment {
            get {
                return this.oTXApplicationAttachmentField;
            }
            set {
                this.oTXApplicationAttachmentField = value;
            }
        }
    }
}
