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
    public class configuration
    {
        private string configuration1Field;

        private bool isModifiedField;

        [XmlElement("configuration")]
        public string configuration1
        {
            get
            {
                return this.configuration1Field;
            }
            set
            {
                this.configuration1Field = value;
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
