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
    public class vehicleInformationResponse
    {
        private string infoTypeField;

        private string valueField;

        private string decodedValueField;

        public string infoType
        {
            get
            {
                return this.infoTypeField;
            }
            set
            {
                this.infoTypeField = value;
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
    }
}
