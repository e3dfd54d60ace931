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
    public class assembly_ap
    {

        private assemblyHardware[] hardwareField;

        private assemblySoftware_ap[] softwareField;

        private assemblyType assemblyTypeField;

        private bool assemblyTypeFieldSpecified;

        private object nodeAddressField;

        private object currentAssemblyField;

        private object availableAssemblyField;

        private string[] coordinatedAssembliesField;

        private string[] directivesFileDownloadIdField;

        private hasActionID[] hasActionIDField;

        private precedenceElementType_ap hasActionConditionField;

        private modifiedConfigType[] nodeField;

        [System.Xml.Serialization.XmlElementAttribute("hardware", IsNullable = true)]
        public assemblyHardware[] hardware
        {
            get
            {
                return this.hardwareField;
            }
            set
            {
                this.hardwareField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("software", IsNullable = true)]
        public assemblySoftware_ap[] software
        {
            get
            {
                return this.softwareField;
            }
            set
            {
                this.softwareField = value;
            }
        }

        public assemblyType assemblyType
        {
            get
            {
                return this.assemblyTypeField;
            }
            set
            {
                this.assemblyTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assemblyTypeSpecified
        {
            get
            {
                return this.assemblyTypeFieldSpecified;
            }
            set
            {
                this.assemblyTypeFieldSpecified = value;
            }
        }

        public object nodeAddress
        {
            get
            {
                return this.nodeAddressField;
            }
            set
            {
                this.nodeAddressField = value;
            }
        }

        public object currentAssembly
        {
            get
            {
                return this.currentAssemblyField;
            }
            set
            {
                this.currentAssemblyField = value;
            }
        }

        public object availableAssembly
        {
            get
            {
                return this.availableAssemblyField;
            }
            set
            {
                this.availableAssemblyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("coordinatedAssemblies")]
        public string[] coordinatedAssemblies
        {
            get
            {
                return this.coordinatedAssembliesField;
            }
            set
            {
                this.coordinatedAssembliesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("directivesFileDownloadId")]
        public string[] directivesFileDownloadId
        {
            get
            {
                return this.directivesFileDownloadIdField;
            }
            set
            {
                this.directivesFileDownloadIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("hasActionID")]
        public hasActionID[] hasActionID
        {
            get
            {
                return this.hasActionIDField;
            }
            set
            {
                this.hasActionIDField = value;
            }
        }

        public precedenceElementType_ap hasActionCondition
        {
            get
            {
                return this.hasActionConditionField;
            }
            set
            {
                this.hasActionConditionField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("modifiedConfig", typeof(modifiedConfigType), IsNullable = false)]
        public modifiedConfigType[] node
        {
            get
            {
                return this.nodeField;
            }
            set
            {
                this.nodeField = value;
            }
        }
    }
}
