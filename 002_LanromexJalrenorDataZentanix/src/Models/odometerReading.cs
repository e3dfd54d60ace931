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
    public class odometerReading
    {
        private protocolType protocolField;

        private string valueField;

        private string decodedValueField;

        private readingUnit readingUnitField;

        private string nodeAddressField;

        public protocolType protocol
        {
            get
            {
                return this.protocolField;
            }
            set
            {
                this.protocolField = value;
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

        public string decodedValue
        {
            get
            {
                return this.decodedValueField;
            }
            set
            {
                this.decodedValueField = value;
            }
        }

        public readingUnit readingUnit
        {
            get
            {
                return this.readingUnitField;
            }
            set
            {
                this.readingUnitField = value;
            }
        }

        [XmlAttribute]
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
    }
}
