namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/Application/Packaging/MdxToOdx")]
    public class mdxType
    {

        private string procuidField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string procuid
        {
            get
            {
                return this.procuidField;
            }
            set
            {
                this.procuidField = value;
            }
        }
    }
}
