namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.etis.lanromex.com/vehicle/v1")]
    public class registration {
        
        private object[] itemsField;
        
        private ItemsChoiceType1[] itemsElementNameField;

        [System.Xml.Serialization.XmlElementAttribute("aRegistration", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("aVin", typeof(vin))]
        [System.Xml.Serialization.XmlElementAttribute("country", typeof(countryCode))]
        [System.Xml.Serialization.XmlElementAttribute("date", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("registration", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("vin", typeof(vin))]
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
        public ItemsChoiceType1[] ItemsElementName {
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
    public class countryCode {
        
        private string twoCharacterCodeField;
        
        private string threeCharacterCodeField;
        
        private string nameField;

        public string twoCharacterCode {
            get {
                return this.twoCharacterCodeField;
            }
            set {
                this.twoCharacterCodeField = value;
            }
        }
        
        public string threeCharacterCode {
            get {
                return this.threeCharacterCodeField;
            }
            set {
                this.threeCharacterCodeField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}
