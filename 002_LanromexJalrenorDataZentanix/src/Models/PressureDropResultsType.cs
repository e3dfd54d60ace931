#pragma warning disable 1591

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="idstools-2")]
    [System.Xml.Serialization.XmlRootAttribute("ContinuousMonitorPressureResults", Namespace="idstools-2", IsNullable=false)]
    public partial class PressureDropResultsType {
        
        private FuelPressureType pressureDropField;
        
        private string timeElapsedField;
        
        public FuelPressureType PressureDrop {
            get {
                return this.pressureDropField;
            }
            set {
                this.pressureDropField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration")]
        public string TimeElapsed {
            get {
                return this.timeElapsedField;
            }
            set {
                this.timeElapsedField = value;
            }
        }
    }
}

#pragma warning restore 1591
