#pragma warning disable 1591

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="idstools-2")]
    [System.Xml.Serialization.XmlRootAttribute("DPS6Results", Namespace="idstools-2", IsNullable=false)]
    public partial class DPS6ResultsType {
        
        private DPS6EnumType dPS6TestTypeField;
        
        private DPS6StatusType dPS6StatusField;
        
        private bool dPS6StatusFieldSpecified;
        
        private ClutchProcedureResultsType clutchProcedureResultsField;
        
        private ClutchProcedureAttemptType clutchProcedureAttemptField;
        
        private System.DateTime timestampField;
        
        private bool timestampFieldSpecified;
        
        public DPS6EnumType DPS6TestType {
            get {
                return this.dPS6TestTypeField;
            }
            set {
                this.dPS6TestTypeField = value;
            }
        }

        public DPS6StatusType DPS6Status {
            get {
                return this.dPS6StatusField;
            }
            set {
                this.dPS6StatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DPS6StatusSpecified {
            get {
                return this.dPS6StatusFieldSpecified;
            }
            set {
                this.dPS6StatusFieldSpecified = value;
            }
        }
        
        public ClutchProcedureResultsType ClutchProcedureResults {
            get {
                return this.clutchProcedureResultsField;
            }
            set {
                this.clutchProcedureResultsField = value;
            }
        }
        
        public ClutchProcedureAttemptType ClutchProcedureAttempt {
            get {
                return this.clutchProcedureAttemptField;
            }
            set {
                this.clutchProcedureAttemptField = value;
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
