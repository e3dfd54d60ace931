#pragma warning disable 1591

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="idstools-2")]
    [System.Xml.Serialization.XmlRootAttribute("CVEvent", Namespace="idstools-2", IsNullable=false)]
    public partial class EventListType {
        
        private dtc[] dtcField;
        
        private System.DateTime timestampField;
        
        private bool timestampFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("dtc")]
        public dtc[] dtc {
            get {
                return this.dtcField;
            }
            set {
                this.dtcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timestampSpecified {
            get {
                return this.timestampFieldSpecified;
            }
            set {
                this.timestampFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
