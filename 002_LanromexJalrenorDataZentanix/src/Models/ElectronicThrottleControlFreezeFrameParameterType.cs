#pragma warning disable 1591

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="idstools-2")]
    [System.Xml.Serialization.XmlRootAttribute("ElectronicThrottleControl", Namespace="idstools-2", IsNullable=false)]
    public partial class ElectronicThrottleControlFreezeFrameParameterType {
        
        private FreezeFrameAddressType freezeFrameAddressField;
        
        private SelfTestResultType selfTestField;
        
        private ElectronicThrottleControlTestType typeField;
        
        private bool typeFieldSpecified;
        
        private System.DateTime timestampField;
        
        private bool timestampFieldSpecified;
        
        public FreezeFrameAddressType FreezeFrameAddress {
            get {
                return this.freezeFrameAddressField;
            }
            set {
                this.freezeFrameAddressField = value;
            }
        }
        
        public SelfTestResultType SelfTest {
            get {
                return this.selfTestField;
            }
            set {
                this.selfTestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ElectronicThrottleControlTestType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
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
