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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/Application/Packaging/v2")]
    public class ApplicationPackagingInfoType
    {

        private intersectType[] intersectmdxmappingField;

        private flashAction_ap[] flashActionListField;

        private ApplicationChainType applicationChainField;

        [System.Xml.Serialization.XmlArrayAttribute("intersect-mdx-mapping")]
        [System.Xml.Serialization.XmlArrayItemAttribute("intersect", Namespace = "urn:lanromex/Application/Packaging/IntersectToMdx", IsNullable = false)]
        public intersectType[] intersectmdxmapping
        {
            get
            {
                return this.intersectmdxmappingField;
            }
            set
            {
                this.intersectmdxmappingField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("FlashAction", Namespace = "urn:lanromex/Application/Packaging/FlashActions", IsNullable = false)]
        public flashAction_ap[] FlashActionList
        {
            get
            {
                return this.flashActionListField;
            }
            set
            {
                this.flashActionListField = value;
            }
        }

        public ApplicationChainType ApplicationChain
        {
            get
            {
                return this.applicationChainField;
            }
            set
            {
                this.applicationChainField = value;
            }
        }
    }
}
