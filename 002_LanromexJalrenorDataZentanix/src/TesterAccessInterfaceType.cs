namespace Lanromex.Jalrenor.Data.Zentanix {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/Vehicle/Diagnostics/v3")]
    [System.Xml.Serialization.XmlRootAttribute("TesterAccessInterface", Namespace="urn:lanromex/Vehicle/Diagnostics/v3", IsNullable=false)]
    public partial class TesterAccessInterfaceType {
        
        private NetworkType networkTypeField;
        
        private string networkProtocolField;
        
        private double networkDataRateField;
        
        private bool networkDataRateFieldSpecified;
        
        private int[] pinsField;
        
        private string dLCNameField;
        
        /// <remarks/>
        public NetworkType NetworkType {
            get {
                return this.networkTypeField;
            }
            set {
                this.networkTypeField = value;
            }
        }
        
        /// <remarks/>
        public string NetworkProtocol {
            get {
                return this.networkProtocolField;
            }
            set {
                this.networkProtocolField = value;
            }
        }
        
        /// <remarks/>
        public double NetworkDataRate {
            get {
                return this.networkDataRateField;
            }
            set {
                this.networkDataRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetworkDataRateSpecified {
            get {
                return this.networkDataRateFieldSpecified;
            }
            set {
                this.networkDataRateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Pin", IsNullable=false)]
        public int[] Pins {
            get {
                return this.pinsField;
            }
            set {
                this.pinsField = value;
            }
        }
        
        /// <remarks/>
        public string DLCName {
            get {
                return this.dLCNameField;
            }
            set {
                this.dLCNameField = value;
            }
        }
    }
}
