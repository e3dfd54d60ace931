#pragma warning disable 1591

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="idstools-2")]
    [System.Xml.Serialization.XmlRootAttribute("FPLDResults", Namespace="idstools-2", IsNullable=false)]
    public partial class FPLDResultsType {
        
        private FPLDEnumType fPLDTestTypeField;
        
        private OtherResultsType otherResultsField;
        
        private string specPressureRangeField;
        
        private string pVTPressureRangeField;
        
        private FuelPressureType pVTPressureField;
        
        private string fLPPressureRangeField;
        
        private FuelPressureType fLPPressureField;
        
        private string fRPPressureRangeField;
        
        private FuelPressureType fRPPressureField;
        
        private string numberOfRetestsField;
        
        private string screenNameField;
        
        private PressureDropResultsType pressureDropResultsField;
        
        private PressureDropResultsType continuousMonitorPressureResultsField;
        
        private string rPMField;
        
        private SuccessType passFailField;
        
        private bool passFailFieldSpecified;
        
        private PVTZeroResultsType pVTZeroResultsField;
        
        private System.DateTime timestampField;
        
        private bool timestampFieldSpecified;
        
        public FPLDEnumType FPLDTestType {
            get {
                return this.fPLDTestTypeField;
            }
            set {
                this.fPLDTestTypeField = value;
            }
        }
        
        public OtherResultsType OtherResults {
            get {
                return this.otherResultsField;
            }
            set {
                this.otherResultsField = value;
            }
        }
        
        public string SpecPressureRange {
            get {
                return this.specPressureRangeField;
            }
            set {
                this.specPressureRangeField = value;
            }
        }
        
        public string PVTPressureRange {
            get {
                return this.pVTPressureRangeField;
            }
            set {
                this.pVTPressureRangeField = value;
            }
        }
        
        public FuelPressureType PVTPressure {
            get {
                return this.pVTPressureField;
            }
            set {
                this.pVTPressureField = value;
            }
        }
        
        public string FLPPressureRange {
            get {
                return this.fLPPressureRangeField;
            }
            set {
                this.fLPPressureRangeField = value;
            }
        }
        
        public FuelPressureType FLPPressure {
            get {
                return this.fLPPressureField;
            }
            set {
                this.fLPPressureField = value;
            }
        }
        
        public string FRPPressureRange {
            get {
                return this.fRPPressureRangeField;
            }
            set {
                this.fRPPressureRangeField = value;
            }
        }
        
        public FuelPressureType FRPPressure {
            get {
                return this.fRPPressureField;
            }
            set {
                this.fRPPressureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string NumberOfRetests {
            get {
                return this.numberOfRetestsField;
            }
            set {
                this.numberOfRetestsField = value;
            }
        }
        
        public string ScreenName {
            get {
                return this.screenNameField;
            }
            set {
                this.screenNameField = value;
            }
        }
        
        public PressureDropResultsType PressureDropResults {
            get {
                return this.pressureDropResultsField;
            }
            set {
                this.pressureDropResultsField = value;
            }
        }
        
        public PressureDropResultsType ContinuousMonitorPressureResults {
            get {
                return this.continuousMonitorPressureResultsField;
            }
            set {
                this.continuousMonitorPressureResultsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string RPM {
            get {
                return this.rPMField;
            }
            set {
                this.rPMField = value;
            }
        }
        
        public SuccessType PassFail {
            get {
                return this.passFailField;
            }
            set {
                this.passFailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PassFailSpecified {
            get {
                return this.passFailFieldSpecified;
            }
            set {
                this.passFailFieldSpecified = value;
            }
        }
        
        public PVTZeroResultsType PVTZeroResults {
            get {
                return this.pVTZeroResultsField;
            }
            set {
                this.pVTZeroResultsField = value;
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
