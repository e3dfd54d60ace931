using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/Application/Packaging/FlashActions")]
    public class questionType_ap
    {

        private string questionIDField;

        private string questionTextField;

        public string questionID
        {
            get
            {
                return this.questionIDField;
            }
            set
            {
                this.questionIDField = value;
            }
        }

        public string questionText
        {
            get
            {
                return this.questionTextField;
            }
            set
            {
                this.questionTextField = value;
            }
        }
    }
}
