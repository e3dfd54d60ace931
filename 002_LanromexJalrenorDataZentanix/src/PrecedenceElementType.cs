namespace Lanromex.Jalrenor.Data.Zentanix {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/Vehicle/Diagnostics/v3")]
    [System.Xml.Serialization.XmlRootAttribute("PrecedenceGroup", Namespace="urn:lanromex/Vehicle/Diagnostics/v3", IsNullable=false)]
    public partial class PrecedenceElementType {
        
        private FirstConditionType firstConditionField;
        
        private AdditionalConditionsType[] additionalConditionsField;
        
        private bool negationField;
        
        public PrecedenceElementType() {
            this.negationField = false;
        }
        
        /// <remarks/>
        public FirstConditionType FirstCondition {
            get {
                return this.firstConditionField;
            }
            set {
                this.firstConditionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdditionalConditions")]
        public AdditionalConditionsType[] AdditionalConditions {
            get {
                return this.additionalConditionsField;
            }
            set {
                this.additionalConditionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Negation {
            get {
                return this.negationField;
            }
            set {
                this.negationField = value;
            }
        }
    }
}
