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
    public class firstConditionType
    {

        private conditionSegmentType conditionSegmentField;

        public conditionSegmentType conditionSegment
        {
            get
            {
                return this.conditionSegmentField;
            }
            set
            {
                this.conditionSegmentField = value;
            }
        }
    }
}
