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
    public class genericData
    {
        private string modeField;

        private string nameField;

        private string rawValueField;

        private string decodedValueField;

        private genericDataTransformFormatType transformFormatField;

        private string nodeAddressField;

        private string didIdField;

        public string mode
        {
            get
            {
                return this.modeField;
            }
            set
            {
                this.modeField = value;
            }
        }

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

        public string rawValue
        {
            get
            {
                return this.rawValueField;
            }
            set
            {
                this.rawValueField = value;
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

        public genericDataTransformFormatType transformFormat
        {
            get
            {
                return this.transformFormatField;
            }
            set
            {
                this.transformFormatField = value;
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

        [XmlAttribute]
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
    }
}
