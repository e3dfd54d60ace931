using System.Xml.Serialization;
using System;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    #region - Get Security Code -
    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/interface/Vehicle/Security/v1")]
    [System.Xml.Serialization.XmlRootAttribute("GetSecurityCodeRequest", Namespace = "urn:lanromex/interface/Vehicle/Security/v1", IsNullable = false)]
    public class GetSecurityCodeRequestType
    {

        private string securityRequestTypeField;

        private string accessReasonField;

        private string vINField;

        private string unitPartNumberField;

        private string unitSerialNumberField;

        private string outCodeField;

        private string errorControlField;

        private string moduleAddressField;

        private string userIDField;

        private UserTypeType userTypeField;

        private string languageCodeField;

        private string countryCodeField;

        public string SecurityRequestType
        {
            get
            {
                return this.securityRequestTypeField;
            }
            set
            {
                this.securityRequestTypeField = value;
            }
        }

        public string AccessReason
        {
            get
            {
                return this.accessReasonField;
            }
            set
            {
                this.accessReasonField = value;
            }
        }

        public string VIN
        {
            get
            {
                return this.vINField;
            }
            set
            {
                this.vINField = value;
            }
        }

        public string UnitPartNumber
        {
            get
            {
                return this.unitPartNumberField;
            }
            set
            {
                this.unitPartNumberField = value;
            }
        }

        public string UnitSerialNumber
        {
            get
            {
                return this.unitSerialNumberField;
            }
            set
            {
                this.unitSerialNumberField = value;
            }
        }

        public string OutCode
        {
            get
            {
                return this.outCodeField;
            }
            set
            {
                this.outCodeField = value;
            }
        }

        public string ErrorControl
        {
            get
            {
                return this.errorControlField;
            }
            set
            {
                this.errorControlField = value;
            }
        }

        public string ModuleAddress
        {
            get
            {
                return this.moduleAddressField;
            }
            set
            {
                this.moduleAddressField = value;
            }
        }

        public string UserID
        {
            get
            {
                return this.userIDField;
            }
            set
            {
                this.userIDField = value;
            }
        }

        public UserTypeType UserType
        {
            get
            {
                return this.userTypeField;
            }
            set
            {
                this.userTypeField = value;
            }
        }

        public string LanguageCode
        {
            get
            {
                return this.languageCodeField;
            }
            set
            {
                this.languageCodeField = value;
            }
        }

        public string CountryCode
        {
            get
            {
                return this.countryCodeField;
            }
            set
            {
                this.countryCodeField = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/Vehicle/Security/v1")]
    public class SecurityLevelResponseType
    {

        private string keyField;

        private string messageField;

        public string Key
        {
            get
            {
                return this.keyField;
            }
            set
            {
                this.keyField = value;
            }
        }

        public string Message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("SecurityResponse", Namespace = "urn:lanromex/interface/Vehicle/Security/v1")]
    public class SecurityResponseType
    {

        private string incodeField;

        private string messageField;

        private string typeField;

        [System.Xml.Serialization.XmlElementAttribute(Namespace = "urn:lanromex/Vehicle/Security/v1")]
        public string Incode
        {
            get
            {
                return this.incodeField;
            }
            set
            {
                this.incodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Namespace = "urn:lanromex/Vehicle/Security/v1")]
        public string Message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }

    #endregion

    #region  - get SecurityLevel -
    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/interface/Vehicle/Security/v1")]
    [System.Xml.Serialization.XmlRootAttribute("GetSecurityLevelRequest", Namespace = "urn:lanromex/interface/Vehicle/Security/v1", IsNullable = false)]
    public class GetSecurityLevelRequestType
    {

        private string moduleAddressField;

        private string vINField;

        private string partNumberField;

        private string seedField;

        private string securityLevelField;

        private string userIDField;

        private UserTypeType userTypeField;

        private string languageCodeField;

        private string countryCodeField;

        private string fixedBytesField;

        public string ModuleAddress
        {
            get
            {
                return this.moduleAddressField;
            }
            set
            {
                this.moduleAddressField = value;
            }
        }

        public string VIN
        {
            get
            {
                return this.vINField;
            }
            set
            {
                this.vINField = value;
            }
        }

        public string PartNumber
        {
            get
            {
                return this.partNumberField;
            }
            set
            {
                this.partNumberField = value;
            }
        }

        public string Seed
        {
            get
            {
                return this.seedField;
            }
            set
            {
                this.seedField = value;
            }
        }

        public string SecurityLevel
        {
            get
            {
                return this.securityLevelField;
            }
            set
            {
                this.securityLevelField = value;
            }
        }

        public string UserID
        {
            get
            {
                return this.userIDField;
            }
            set
            {
                this.userIDField = value;
            }
        }

        public UserTypeType UserType
        {
            get
            {
                return this.userTypeField;
            }
            set
            {
                this.userTypeField = value;
            }
        }

        public string LanguageCode
        {
            get
            {
                return this.languageCodeField;
            }
            set
            {
                this.languageCodeField = value;
            }
        }

        public string CountryCode
        {
            get
            {
                return this.countryCodeField;
            }
            set
            {
                this.countryCodeField = value;
            }
        }

        public string FixedBytes
        {
            get
            {
                return this.fixedBytesField;
            }
            set
            {
                this.fixedBytesField = value;
            }
        }
    }
    #endregion

    #region - Common -
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/interface/Vehicle/Security/v1")]
    [System.Xml.Serialization.XmlRootAttribute("GetSecurityCodeResponse", Namespace = "urn:lanromex/interface/Vehicle/Security/v1", IsNullable = false)]
    public class GetSecurityCodeResponseType
    {

        private SecurityResponseType securityResponseField;

        public SecurityResponseType SecurityResponse
        {
            get
            {
                return this.securityResponseField;
            }
            set
            {
                this.securityResponseField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/interface/Vehicle/Security/v1")]
    [System.Xml.Serialization.XmlRootAttribute("GetSecurityLevelResponse", Namespace = "urn:lanromex/interface/Vehicle/Security/v1", IsNullable = false)]
    public class GetSecurityLevelResponseType
    {

        private SecurityLevelResponseType securityLevelResponseField;

        public SecurityLevelResponseType SecurityLevelResponse
        {
            get
            {
                return this.securityLevelResponseField;
            }
            set
            {
                this.securityLevelResponseField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/interface/Vehicle/Security/v1")]
    [System.Xml.Serialization.XmlRootAttribute("VehicleSecurityFault", Namespace = "urn:lanromex/interface/Vehicle/Security/v1", IsNullable = false)]
    public class VehicleSecurityFaultType
    {

        private string messageField;

        public string message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }
    }
    #endregion
}
