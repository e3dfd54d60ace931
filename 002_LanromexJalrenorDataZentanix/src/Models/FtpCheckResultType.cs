#pragma warning disable 1591

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="idstools-2")]
    [System.Xml.Serialization.XmlRootAttribute("FtpCheckResults", Namespace="idstools-2", IsNullable=false)]
    public partial class FtpCheckResultType {
        
        private SuccessType fTPinRangeCheckPassFailField;
        
        private bool fTPinRangeCheckPassFailFieldSpecified;
        
        private decimal fTPinRangeCheckValueField;
        
        private bool fTPinRangeCheckValueFieldSpecified;
        
        public SuccessType FTPinRangeCheckPassFail {
            get {
                return this.fTPinRangeCheckPassFailField;
            }
            set {
                this.fTPinRangeCheckPassFailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FTPinRangeCheckPassFailSpecified {
            get {
                return this.fTPinRangeCheckPassFailFieldSpecified;
            }
            set {
                this.fTPinRangeCheckPassFailFieldSpecified = value;
            }
        }
        
        public decimal FTPinRangeCheckValue {
            get {
                return this.fTPinRangeCheckValueField;
            }
            set {
                this.fTPinRangeCheckValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FTPinRangeCheckValueSpecified {
            get {
                return this.fTPinRangeCheckValueFieldSpecified;
            }
            set {
                this.fTPinRangeCheckValueFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
