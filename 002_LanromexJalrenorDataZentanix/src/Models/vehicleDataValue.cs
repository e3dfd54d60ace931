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
    [XmlType(Namespace = "http://www.vehicle-data.example/vehicle/v1")]
    public class vehicleDataValue
    {
        private string nameField;

        private string moduleField;

        private string nodeAddrField;

        private string didIdField;

        private vehicleDataValueType dataTypeField;

        private string valueField;

        public string name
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

        public string module
        {
            get
            {
                return this.moduleField;
            }
            set
            {
                this.moduleField = value;
            }
        }

        public string nodeAddr
        {
            get
            {
                return this.nodeAddrField;
            }
            set
            {
                this.nodeAddrField = value;
            }
        }

        public string didId
        {
            get
            {
                return this.didIdField;
            }
            set
            {
                this.didIdField = value;
            }
        }

        public vehicleDataValueType dataType
        {
            get
            {
                return this.dataTypeField;
            }
            set
            {
                this.dataTypeField = value;
            }
        }

        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
}
