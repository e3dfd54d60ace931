#pragma warning disable 1591

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="idstools-2")]
    [System.Xml.Serialization.XmlRootAttribute("EGRTest", Namespace="idstools-2", IsNullable=false)]
    public partial class EGRTestResultType {
        
        private EGRTestType eGRTypeField;
        
        private TemperatureType engineOilTemperatureField;
        
        private string rPMField;
        
        private VehicleBatteryType vehicleBatteryField;
        
        private ValvePositionType valvePositionField;
        
        private string testNumberField;
        
        private string parameterNameField;
        
        private string paramValueField;
        
        private string paramMinField;
        
        private string paramMaxField;
        
        private FuelPressureType barometricPressureField;
        
        private FuelPressureType manifoldAbsolutePressureField;
        
        private decimal massAirFlowField;
        
        private bool massAirFlowFieldSpecified;
        
        private FuelPressureType exhaustBackPressureField;
        
        private FuelPressureType exhaustBackPressureAField;
        
        private decimal averagePressureField;
        
        private bool averagePressureFieldSpecified;
        
        private SuccessType passFailField;
        
        private bool passFailFieldSpecified;
        
        private System.DateTime timestampField;
        
        private bool timestampFieldSpecified;
        
        public EGRTestType EGRType {
            get {
                return this.eGRTypeField;
            }
            set {
                this.eGRTypeField = value;
            }
        }
        
        public TemperatureType EngineOilTemperature {
            get {
                return this.engineOilTemperatureField;
            }
            set {
                this.engineOilTemperatureField = value;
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
        
        public VehicleBatteryType VehicleBattery {
            get {
                return this.vehicleBatteryField;
            }
            set {
                this.vehicleBatteryField = value;
            }
        }
        
        public ValvePositionType ValvePosition {
            get {
                return this.valvePositionField;
            }
            set {
                this.valvePositionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string TestNumber {
            get {
                return this.testNumberField;
            }
            set {
                this.testNumberField = value;
            }
        }
        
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
        
        public string ParamMin {
            get {
                return this.paramMinField;
            }
            set {
                this.paramMinField = value;
            }
        }
        
        public string ParamMax {
            get {
                return this.paramMaxField;
            }
            set {
                this.paramMaxField = value;
            }
        }
        
        public FuelPressureType BarometricPressure {
            get {
                return this.barometricPressureField;
            }
            set {
                this.barometricPressureField = value;
            }
        }
        
        public FuelPressureType ManifoldAbsolutePressure {
            get {
                return this.manifoldAbsolutePressureField;
            }
            set {
                this.manifoldAbsolutePressureField = value;
            }
        }
        
        public decimal MassAirFlow {
            get {
                return this.massAirFlowField;
            }
            set {
                this.massAirFlowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MassAirFlowSpecified {
            get {
                return this.massAirFlowFieldSpecified;
            }
            set {
                this.massAirFlowFieldSpecified = value;
            }
        }
        
        public FuelPressureType ExhaustBackPressure {
            get {
                return this.exhaustBackPressureField;
            }
            set {
                this.exhaustBackPressureField = value;
            }
        }
        
        public FuelPressureType ExhaustBackPressureA {
            get {
                return this.exhaustBackPressureAField;
            }
            set {
                this.exhaustBackPressureAField = value;
            }
        }
        
        public decimal AveragePressure {
            get {
                return this.averagePressureField;
            }
            set {
                this.averagePressureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AveragePressureSpecified {
            get {
                return this.averagePressureFieldSpecified;
            }
            set {
                this.averagePressureFieldSpecified = value;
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
