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
    public class vciDevice
    {
        private vciType vciTypeField;

        private bool vciTypeFieldSpecified;

        public vciType vciType
        {
            get
            {
                return this.vciTypeField;
            }
            set
            {
                this.vciTypeField = value;
            }
        }

        [XmlIgnore]
        public bool vciTypeSpecified
        {
            get
            {
                return this.vciTypeFieldSpecified;
            }
            set
            {
                this.vciTypeFieldSpecified = value;
            }
        }
    }
}
