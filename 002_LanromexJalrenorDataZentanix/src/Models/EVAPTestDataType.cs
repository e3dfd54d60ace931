#pragma warning disable 1591

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="idstools-2")]
    [System.Xml.Serialization.XmlRootAttribute("EVAPTestData", Namespace="idstools-2", IsNullable=false)]
    public partial class EVAPTestDataType {
        
        private string parameterNameField;
        
        private string paramValueField;
        
        private decimal fLIatStartField;
        
        private bool fLIatStartFieldSpecified;
        
        private decimal aATatStartField;
        
        private bool aATatStartFieldSpecified;
        
        private decimal eCTatStartField;
        
        private bool eCTatStartFieldSpecified;
        
        private FtpCheckResultType[] ftpCheckResultsField;
        
        private string tankSizeField;
        
        private string emissionsTypeField;
        
        private CpvCheckResultType[] cpvCheckResultsField;
        
        private SuccessType grossLeakPassFailField;
        
        private bool grossLeakPassFailFieldSpecified;
        
        private decimal leakSizeField;
        
        private bool leakSizeFieldSpecified;
        
        private System.DateTime timestampField;
        
        private bool timestampFieldSpecified;
        
        public string ParameterName {
            get {
                return this.parameterNameField;
            }
            set {
                this.parameterNameField = value;
            }
        }
        
        public string ParamValue {
            get {
                return this.paramValueField;
            }
            set {
                this.paramValueField = value;
            }
        }
        
        public decimal FLIatStart {
            get {
                return this.fLIatStartField;
            }
            set {
                this.fLIatStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FLIatStartSpecified {
            get {
                return this.fLIatStartFieldSpecified;
            }
            set {
                this.fLIatStartFieldSpecified = value;
            }
        }
        
        public decimal AATatStart {
            get {
                return this.aATatStartField;
            }
            set {
                this.aATatStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AATatStartSpecified {
            get {
                return this.aATatStartFieldSpecified;
            }
            set {
                this.aATatStartFieldSpecified = value;
            }
        }
        
        public decimal ECTatStart {
            get {
                return this.eCTatStartField;
            }
            set {
                this.eCTatStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ECTatStartSpecified {
            get {
                return this.eCTatStartFieldSpecified;
            }
            set {
                this.eCTatStartFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FtpCheckResults")]
        public FtpCheckResultType[] FtpCheckResults {
            get {
                return this.ftpCheckResultsField;
            }
            set {
                this.ftpCheckResultsField = value;
            }
        }
        
        public string TankSize {
            get {
                return this.tankSizeField;
            }
            set {
                this.tankSizeField = value;
            }
        }
        
        public string EmissionsType {
            get {
                return this.emissionsTypeField;
            }
            set {
                this.emissionsTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CpvCheckResults")]
        public CpvCheckResultType[] CpvCheckResults {
            get {
                return this.cpvCheckResultsField;
            }
            set {
                this.cpvCheckResultsField = value;
            }
        }
        
        public SuccessType GrossLeakPassFail {
            get {
                return this.grossLeakPassFailField;
            }
            set {
                this.grossLeakPassFailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GrossLeakPassFailSpecified {
            get {
                return this.grossLeakPassFailFieldSpecified;
            }
            set {
                this.grossLeakPassFailFieldSpecified = value;
            }
        }
        
        public decimal LeakSize {
            get {
                return this.leakSizeField;
            }
            set {
                this.leakSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeakSizeSpecified {
            get {
                return this.leakSizeFieldSpecified;
            }
            set {
                this.leakSizeFieldSpecified = value;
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
