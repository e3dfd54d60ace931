using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.vehicle-data.example/otx-fbk")]
    public class otxRemoteCallType
    {
        private string vinField;

        private string partNumberField;

        private string serialField;

        private string outcodeField;

        private string errorControlField;

        private string reasonForAccessField;

        private string requestTokenField;

        private string languageField;

        private string nodeAddressField;

        private string electronicModuleSerialNumberField;

        private string hardwarePartNumberField;

        private string vehicleProgramField;

        private string imagePartNumberField;

        private otxRemoteCallRoleType roleField;

        private bool roleFieldSpecified;

        private string strategyPartNumberField;

        private string calibrationPartNumberField;

        private string installSoftwarePartNumberField;

        private string removeSoftwarePartNumberField;

        private string unlockerForSoftwarePartNumberField;

        private bool forCustomInstallField;

        private bool forCustomInstallFieldSpecified;

        private otxVehicleServiceType vehicleServiceTypeField;

        private bool vehicleServiceTypeFieldSpecified;

        private string requestDataField;

        private otxRemoteCallStatusType statusField;

        private string messageField;

        private string incodeField;

        private string remainingAttemptsField;

        private string responseTokenField;

        private string tridDataField;

        private otxRemoteCallNameType nameField;

        public string vin
        {
            get
            {
                return this.vinField;
            }
            set
            {
                this.vinField = value;
            }
        }

        public string partNumber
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

        public string serial
        {
            get
            {
                return this.serialField;
            }
            set
            {
                this.serialField = value;
            }
        }

        public string outcode
        {
            get
            {
                return this.outcodeField;
            }
            set
            {
                this.outcodeField = value;
            }
        }

        public string errorControl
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

        [XmlElement(DataType = "integer")]
        public string reasonForAccess
        {
            get
            {
                return this.reasonForAccessField;
            }
            set
            {
                this.reasonForAccessField = value;
            }
        }

        public string requestToken
        {
            get
            {
                return this.requestTokenField;
            }
            set
            {
                this.requestTokenField = value;
            }
        }

        public string language
        {
            get
            {
                return this.languageField;
            }
            set
            {
                this.languageField = value;
            }
        }

        public string nodeAddress
        {
            get
            {
                return this.nodeAddressField;
            }
            set
            {
                this.nodeAddressField = value;
            }
        }

        public string electronicModuleSerialNumber
        {
            get
            {
                return this.electronicModuleSerialNumberField;
            }
            set
            {
                this.electronicModuleSerialNumberField = value;
            }
        }

        public string hardwarePartNumber
        {
            get
            {
                return this.hardwarePartNumberField;
            }
            set
            {
                this.hardwarePartNumberField = value;
            }
        }

        public string vehicleProgram
        {
            get
            {
                return this.vehicleProgramField;
            }
            set
            {
                this.vehicleProgramField = value;
            }
        }

        public string imagePartNumber
        {
            get
            {
                return this.imagePartNumberField;
            }
            set
            {
                this.imagePartNumberField = value;
            }
        }

        public otxRemoteCallRoleType role
        {
            get
            {
                return this.roleField;
            }
            set
            {
                this.roleField = value;
            }
        }

        [XmlIgnore]
        public bool roleSpecified
        {
            get
            {
                return this.roleFieldSpecified;
            }
            set
            {
                this.roleFieldSpecified = value;
            }
        }

        public string strategyPartNumber
        {
            get
            {
                return this.strategyPartNumberField;
            }
            set
            {
                this.strategyPartNumberField = value;
            }
        }

        public string calibrationPartNumber
        {
            get
            {
                return this.calibrationPartNumberField;
            }
            set
            {
                this.calibrationPartNumberField = value;
            }
        }

        public string installSoftwarePartNumber
        {
            get
            {
                return this.installSoftwarePartNumberField;
            }
            set
            {
                this.installSoftwarePartNumberField = value;
            }
        }

        public string removeSoftwarePartNumber
        {
            get
            {
                return this.removeSoftwarePartNumberField;
            }
            set
            {
                this.removeSoftwarePartNumberField = value;
            }
        }

        public string unlockerForSoftwarePartNumber
        {
            get
            {
                return this.unlockerForSoftwarePartNumberField;
            }
            set
            {
                this.unlockerForSoftwarePartNumberField = value;
            }
        }

        public bool forCustomInstall
        {
            get
            {
                return this.forCustomInstallField;
            }
            set
            {
                this.forCustomInstallField = value;
            }
        }

        [XmlIgnore]
        public bool forCustomInstallSpecified
        {
            get
            {
                return this.forCustomInstallFieldSpecified;
            }
            set
            {
                this.forCustomInstallFieldSpecified = value;
            }
        }

        public otxVehicleServiceType vehicleServiceType
        {
            get
            {
                return this.vehicleServiceTypeField;
            }
            set
            {
                this.vehicleServiceTypeField = value;
            }
        }

        [XmlIgnore]
        public bool vehicleServiceTypeSpecified
        {
            get
            {
                return this.vehicleServiceTypeFieldSpecified;
            }
            set
            {
                this.vehicleServiceTypeFieldSpecified = value;
            }
        }

        public string requestData
        {
            get
            {
                return this.requestDataField;
            }
            set
            {
                this.requestDataField = value;
            }
        }

        public otxRemoteCallStatusType status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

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

        [XmlElement(DataType = "integer")]
        public string incode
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

        [XmlElement(DataType = "integer")]
        public string remainingAttempts
        {
            get
            {
                return this.remainingAttemptsField;
            }
            set
            {
                this.remainingAttemptsField = value;
            }
        }

        public string responseToken
        {
            get
            {
                return this.responseTokenField;
            }
            set
            {
                this.responseTokenField = value;
            }
        }

        public string tridData
        {
            get
            {
                return this.tridDataField;
            }
            set
            {
                this.tridDataField = value;
            }
        }

        [XmlAttribute]
        public otxRemoteCallNameType name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }
}
