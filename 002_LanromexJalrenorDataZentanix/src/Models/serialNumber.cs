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
    [XmlRoot(Namespace = "http://www.vehicle-data.example/vehicle/v1", IsNullable = false)]
    public class serialNumber
    {
        private string serialNumber1Field;

        private bool isModifiedField;

        [XmlElement("serialNumber")]
        public string serialNumber1
        {
            get
            {
                return this.serialNumber1Field;
            }
            set
            {
                this.serialNumber1Field = value;
            }
        }

        public bool isModified
        {
            get
            {
                return this.isModifiedField;
            }
            set
            {
                this.isModifiedField = value;
            }
        }
    }
}
