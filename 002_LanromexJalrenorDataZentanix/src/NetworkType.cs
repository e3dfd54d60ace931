namespace Lanromex.Jalrenor.Data.Zentanix {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/Vehicle/Diagnostics/v3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:lanromex/Vehicle/Diagnostics/v3", IsNullable=false)]
    public partial class NetworkType {
        
        private string networkType1Field;
        
        private string mdxKeyField;
        
        private string givisKeyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NetworkType")]
        public string NetworkType1 {
            get {
                return this.networkType1Field;
            }
            set {
                this.networkType1Field = value;
            }
        }
        
        /// <remarks/>
        public string MdxKey {
            get {
                return this.mdxKeyField;
            }
            set {
                this.mdxKeyField = value;
            }
        }
        
        /// <remarks/>
        public string GivisKey {
            get {
                return this.givisKeyField;
            }
            set {
                this.givisKeyField = value;
            }
        }
    }
}
