#pragma warning disable 1591

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="idstools-2")]
    [System.Xml.Serialization.XmlRootAttribute("SelfTest", Namespace="idstools-2", IsNullable=false)]
    public partial class SelfTestResultType {
        
        private dtc[] dtcField;
        
        private EventListType[] cVEventField;
        
        private CVDataResultType cvDataResultField;

        private bool cvDataResultFieldSpecified;

        private string timestampField;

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

        [System.Xml.Serialization.XmlElementAttribute("CVEvent")]
        public EventListType[] CVEvent {
            get {
                return this.cVEventField;
            }
            set {
                this.cVEventField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CVDataResultType cvDataResult {
            get {
                return this.cvDataResultField;
            }
            set {
                this.cvDataResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cvDataResultSpecified {
            get {
                return this.cvDataResultFieldSpecified;
            }
            set {
                this.cvDataResultFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("timestamp")]
        public string Timestamp {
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
