#pragma warning disable 1591

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="idstools-2")]
    [System.Xml.Serialization.XmlRootAttribute("FreezeFrameAddress", Namespace="idstools-2", IsNullable=false)]
    public partial class FreezeFrameAddressType {
        
        private string identifierField;
        
        private byte[] addressField;
        
        private GenericValueType genericValueField;
        
        private string translationField;
        
        public string Identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public byte[] Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        public GenericValueType GenericValue {
            get {
                return this.genericValueField;
            }
            set {
                this.genericValueField = value;
            }
        }
        
        public string Translation {
            get {
                return this.translationField;
            }
            set {
                this.translationField = value;
            }
        }
    }
}

#pragma warning restore 1591
