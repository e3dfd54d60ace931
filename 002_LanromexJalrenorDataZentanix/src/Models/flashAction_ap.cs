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
    public class flashAction_ap
    {

        private assembly_ap[] assembliesField;

        private string descriptionField;

        private string parserField;

        private string idField;

        private string targetNodeField;

        private string revisionField;

        [System.Xml.Serialization.XmlElementAttribute("assemblies", IsNullable = true)]
        public assembly_ap[] assemblies
        {
            get
            {
                return this.assembliesField;
            }
            set
            {
                this.assembliesField = value;
            }
        }

        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        public string parser
        {
            get
            {
                return this.parserField;
            }
            set
            {
                this.parserField = value;
            }
        }

        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public string targetNode
        {
            get
            {
                return this.targetNodeField;
            }
            set
            {
                this.targetNodeField = value;
            }
        }

        public string revision
        {
            get
            {
                return this.revisionField;
            }
            set
            {
                this.revisionField = value;
            }
        }
    }
}
