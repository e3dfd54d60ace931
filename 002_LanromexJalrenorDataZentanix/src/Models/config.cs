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
    [XmlType(Namespace = "spa-1")]
    [XmlRoot(Namespace = "spa-1", IsNullable = false)]
    public class config
    {
        private string pkpkField;

        private string waveField;

        private string freqField;

        private string resistorField;

        [XmlAttribute]
        public string pkpk
        {
            get
            {
                return this.pkpkField;
            }
            set
            {
                this.pkpkField = value;
            }
        }

        [XmlAttribute]
        public string wave
        {
            get
            {
                return this.waveField;
            }
            set
            {
                this.waveField = value;
            }
        }

        [XmlAttribute]
        public string freq
        {
            get
            {
                return this.freqField;
            }
            set
            {
                this.freqField = value;
            }
        }

        [XmlAttribute]
        public string resistor
        {
            get
            {
                return this.resistorField;
            }
            set
            {
                this.resistorField = value;
            }
        }
    }
}
