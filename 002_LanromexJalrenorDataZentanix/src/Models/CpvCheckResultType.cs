#pragma warning disable 1591

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="idstools-2")]
    [System.Xml.Serialization.XmlRootAttribute("CpvCheckResults", Namespace="idstools-2", IsNullable=false)]
    public partial class CpvCheckResultType {
        
        private SuccessType cpvCheckPassFailField;
        
        private bool cpvCheckPassFailFieldSpecified;
        
        private decimal fTPdeltaAtCPVcheckField;
        
        private bool fTPdeltaAtCPVcheckFieldSpecified;
        
        public SuccessType CpvCheckPassFail {
            get {
                return this.cpvCheckPassFailField;
            }
            set {
                this.cpvCheckPassFailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CpvCheckPassFailSpecified {
            get {
                return this.cpvCheckPassFailFieldSpecified;
            }
            set {
                this.cpvCheckPassFailFieldSpecified = value;
            }
        }
        
        public decimal FTPdeltaAtCPVcheck {
            get {
                return this.fTPdeltaAtCPVcheckField;
            }
            set {
                this.fTPdeltaAtCPVcheckField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FTPdeltaAtCPVcheckSpecified {
            get {
                return this.fTPdeltaAtCPVcheckFieldSpecified;
            }
            set {
                this.fTPdeltaAtCPVcheckFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
