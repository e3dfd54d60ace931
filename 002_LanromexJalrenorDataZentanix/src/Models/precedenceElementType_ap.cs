using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/Application/Packaging/FlashActions")]
    public class precedenceElementType_ap
    {

        private firstConditionType firstConditionField;

        private additionalConditionsType[] additionalConditionsField;

        public firstConditionType firstCondition
        {
            get
            {
                return this.firstConditionField;
            }
            set
            {
                this.firstConditionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("additionalConditions")]
        public additionalConditionsType[] additionalConditions
        {
            get
            {
                return this.additionalConditionsField;
            }
            set
            {
                this.additionalConditionsField = value;
            }
        }
    }
}
