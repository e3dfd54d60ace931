#pragma warning disable 1591

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="idstools-2")]
    [System.Xml.Serialization.XmlRootAttribute("ClutchProcedureAttempt", Namespace="idstools-2", IsNullable=false)]
    public partial class ClutchProcedureAttemptType {
        
        private string clutchAttemptNumberField;
        
        private byte[] clutchDataField;
        
        private string clutchAValueField;
        
        private string clutchBValueField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string ClutchAttemptNumber {
            get {
                return this.clutchAttemptNumberField;
            }
            set {
                this.clutchAttemptNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public byte[] ClutchData {
            get {
                return this.clutchDataField;
            }
            set {
                this.clutchDataField = value;
            }
        }
        
        public string ClutchAValue {
            get {
                return this.clutchAValueField;
            }
            set {
                this.clutchAValueField = value;
            }
        }
        
        public string ClutchBValue {
            get {
                return this.clutchBValueField;
            }
            set {
                this.clutchBValueField = value;
            }
        }
    }
}

#pragma warning restore 1591
