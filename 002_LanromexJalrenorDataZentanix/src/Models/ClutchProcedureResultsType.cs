#pragma warning disable 1591

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="idstools-2")]
    [System.Xml.Serialization.XmlRootAttribute("ClutchProcedureResults", Namespace="idstools-2", IsNullable=false)]
    public partial class ClutchProcedureResultsType {
        
        private string numberOfAttemptsField;

        private string failureReasonField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string NumberOfAttempts {
            get {
                return this.numberOfAttemptsField;
            }
            set {
                this.numberOfAttemptsField = value;
            }
        }

        public string FailureReason {
            get {
                return this.failureReasonField;
            }
            set {
                this.failureReasonField = value;
            }
        }
    }
}

#pragma warning restore 1591
