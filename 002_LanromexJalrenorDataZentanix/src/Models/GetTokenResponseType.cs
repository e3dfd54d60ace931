namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:lanromex/interface/Authorization/Service/v1")]
    [System.Xml.Serialization.XmlRootAttribute("GetTokenResponse", Namespace="urn:lanromex/interface/Authorization/Service/v1", IsNullable=false)]
    public class GetTokenResponseType {
        
        private string userIdField;
        
        private string accountField;
        
        private string countryCodeField;
        
        private string securedTokenField;
        
        private string fdrsVersionMsgField;
        
        /// <remarks/>
        public string userId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        /// <remarks/>
        public string account {
            get {
                return this.accountField;
            }
            set {
                this.accountField = value;
            }
        }
        
        /// <remarks/>
        public string countryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }
        
        /// <remarks/>
        public string securedToken {
            get {
                return this.securedTokenField;
            }
            set {
                this.securedTokenField = value;
            }
        }
        
        /// <remarks/>
        public string fdrsVersionMsg {
            get {
                return this.fdrsVersionMsgField;
            }
            set {
                this.fdrsVersionMsgField = value;
            }
        }
    }
}
