#pragma warning disable 1591

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="idstools-2")]
    [System.Xml.Serialization.XmlRootAttribute("EVAPToolboxData", Namespace="idstools-2", IsNullable=false)]
    public partial class EVAPToolboxDataType {
        
        private string parameterNameField;
        
        private string paramValueField;
        
        private string targetVacuum_RunsField;
        
        private string bleedUp_RunsField;
        
        private string cpvCheck_RunsField;
        
        private CpvCheckResultType[] cpvCheckResultsField;
        
        private string vaporGen_RunsField;

        private string vbvCheck_RunsField;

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
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string TargetVacuum_Runs {
            get {
                return this.targetVacuum_RunsField;
            }
            set {
                this.targetVacuum_RunsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string BleedUp_Runs {
            get {
                return this.bleedUp_RunsField;
            }
            set {
                this.bleedUp_RunsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string CpvCheck_Runs {
            get {
                return this.cpvCheck_RunsField;
            }
            set {
                this.cpvCheck_RunsField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string VaporGen_Runs {
            get {
                return this.vaporGen_RunsField;
            }
            set {
                this.vaporGen_RunsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string VbvCheck_Runs {
            get {
                return this.vbvCheck_RunsField;
            }
            set {
                this.vbvCheck_RunsField = value;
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
