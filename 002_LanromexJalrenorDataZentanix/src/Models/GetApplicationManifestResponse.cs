namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:lanromex/interface/Application/Packaging/v2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:lanromex/interface/Application/Packaging/v2", IsNullable=false)]
    public class GetApplicationManifestResponse {
        
        private ApplicationType[] applicationListField;
        
        private VehiclePackagingInfoType vehiclePackagingInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Application", Namespace="urn:lanromex/Application/Packaging/v2", IsNullable=false)]
        public ApplicationType[] ApplicationList {
            get {
                return this.applicationListField;
            }
            set {
                this.applicationListField = value;
            }
        }
        
        /// <remarks/>
        public VehiclePackagingInfoType VehiclePackagingInfo {
            get {
                return this.vehiclePackagingInfoField;
            }
            set {
                this.vehiclePackagingInfoField = value;
            }
        }
    }
}
