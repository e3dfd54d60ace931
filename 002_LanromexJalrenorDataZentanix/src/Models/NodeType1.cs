namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/Application/Packaging/NodeToMdx", TypeName = "NodeType")]
    public class NodeType1
    {

        private string addressField;

        private string mdxField;

        private string alt_mdxField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mdx
        {
            get
            {
                return this.mdxField;
            }
            set
            {
                this.mdxField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string alt_mdx
        {
            get
            {
                return this.alt_mdxField;
            }
            set
            {
                this.alt_mdxField = value;
            }
        }
    }
}
