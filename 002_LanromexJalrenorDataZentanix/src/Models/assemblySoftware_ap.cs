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
    public class assemblySoftware_ap
    {

        private object idField;

        private object partNumberField;

        private softwareType typeField;

        private bool typeFieldSpecified;

        private int didValueField;

        private int flashSequenceField;

        private bool flashSequenceFieldSpecified;

        private bool currentField;

        private bool currentFieldSpecified;

        private string urlField;

        private string computedChecksumField;

        private string md5ChecksumField;

        private assemblySoftware_ap[] supportingSoftwareField;

        private bool partDiscontinuedField;

        private bool partDiscontinuedFieldSpecified;

        private bool vinSpecificField;

        private bool vinSpecificFieldSpecified;

        private string predecessorPartNumberField;

        private string versionField;

        private string subTypeField;

        private long softwareSizeField;

        private bool softwareSizeFieldSpecified;

        private long binaryFileROMSizeField;

        private bool binaryFileROMSizeFieldSpecified;

        private long runtimeSizeField;

        private bool runtimeSizeFieldSpecified;

        private bool servicePackUpgradableField;

        private bool servicePackUpgradableFieldSpecified;

        private bool availableField;

        private bool availableFieldSpecified;

        private string descriptionField;

        private string marketingDescriptionField;

        private string[] functionTypesField;

        private bool uninstallableField;

        private bool uninstallableFieldSpecified;

        private string nodeAddressField;

        private Lanromex.Jalrenor.Data.Zentanix.NodeNetworkInterfaceDetailType[] programmingNetworkInterfaceField;

        public object id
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

        public object partNumber
        {
            get
            {
                return this.partNumberField;
            }
            set
            {
                this.partNumberField = value;
            }
        }

        public softwareType type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified
        {
            get
            {
                return this.typeFieldSpecified;
            }
            set
            {
                this.typeFieldSpecified = value;
            }
        }

        public int didValue
        {
            get
            {
                return this.didValueField;
            }
            set
            {
                this.didValueField = value;
            }
        }

        public int flashSequence
        {
            get
            {
                return this.flashSequenceField;
            }
            set
            {
                this.flashSequenceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flashSequenceSpecified
        {
            get
            {
                return this.flashSequenceFieldSpecified;
            }
            set
            {
                this.flashSequenceFieldSpecified = value;
            }
        }

        public bool current
        {
            get
            {
                return this.currentField;
            }
            set
            {
                this.currentField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool currentSpecified
        {
            get
            {
                return this.currentFieldSpecified;
            }
            set
            {
                this.currentFieldSpecified = value;
            }
        }

        public string url
        {
            get
            {
                return this.urlField;
            }
            set
            {
                this.urlField = value;
            }
        }

        public string computedChecksum
        {
            get
            {
                return this.computedChecksumField;
            }
            set
            {
                this.computedChecksumField = value;
            }
        }

        public string md5Checksum
        {
            get
            {
                return this.md5ChecksumField;
            }
            set
            {
                this.md5ChecksumField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("supportingSoftware", IsNullable = true)]
        public assemblySoftware_ap[] supportingSoftware
        {
            get
            {
                return this.supportingSoftwareField;
            }
            set
            {
                this.supportingSoftwareField = value;
            }
        }

        public bool partDiscontinued
        {
            get
            {
                return this.partDiscontinuedField;
            }
            set
            {
                this.partDiscontinuedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partDiscontinuedSpecified
        {
            get
            {
                return this.partDiscontinuedFieldSpecified;
            }
            set
            {
                this.partDiscontinuedFieldSpecified = value;
            }
        }

        public bool vinSpecific
        {
            get
            {
                return this.vinSpecificField;
            }
            set
            {
                this.vinSpecificField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vinSpecificSpecified
        {
            get
            {
                return this.vinSpecificFieldSpecified;
            }
            set
            {
                this.vinSpecificFieldSpecified = value;
            }
        }

        public string predecessorPartNumber
        {
            get
            {
                return this.predecessorPartNumberField;
            }
            set
            {
                this.predecessorPartNumberField = value;
            }
        }

        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        public string subType
        {
            get
            {
                return this.subTypeField;
            }
            set
            {
                this.subTypeField = value;
            }
        }

        public long softwareSize
        {
            get
            {
                return this.softwareSizeField;
            }
            set
            {
                this.softwareSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool softwareSizeSpecified
        {
            get
            {
                return this.softwareSizeFieldSpecified;
            }
            set
            {
                this.softwareSizeFieldSpecified = value;
            }
        }

        public long binaryFileROMSize
        {
            get
            {
                return this.binaryFileROMSizeField;
            }
            set
            {
                this.binaryFileROMSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool binaryFileROMSizeSpecified
        {
            get
            {
                return this.binaryFileROMSizeFieldSpecified;
            }
            set
            {
                this.binaryFileROMSizeFieldSpecified = value;
            }
        }

        public long runtimeSize
        {
            get
            {
                return this.runtimeSizeField;
            }
            set
            {
                this.runtimeSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool runtimeSizeSpecified
        {
            get
            {
                return this.runtimeSizeFieldSpecified;
            }
            set
            {
                this.runtimeSizeFieldSpecified = value;
            }
        }

        public bool servicePackUpgradable
        {
            get
            {
                return this.servicePackUpgradableField;
            }
            set
            {
                this.servicePackUpgradableField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool servicePackUpgradableSpecified
        {
            get
            {
                return this.servicePackUpgradableFieldSpecified;
            }
            set
            {
                this.servicePackUpgradableFieldSpecified = value;
            }
        }

        public bool available
        {
            get
            {
                return this.availableField;
            }
            set
            {
                this.availableField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool availableSpecified
        {
            get
            {
                return this.availableFieldSpecified;
            }
            set
            {
                this.availableFieldSpecified = value;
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

        public string marketingDescription
        {
            get
            {
                return this.marketingDescriptionField;
            }
            set
            {
                this.marketingDescriptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("functionTypes", IsNullable = true)]
        public string[] functionTypes
        {
            get
            {
                return this.functionTypesField;
            }
            set
            {
                this.functionTypesField = value;
            }
        }

        public bool uninstallable
        {
            get
            {
                return this.uninstallableField;
            }
            set
            {
                this.uninstallableField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool uninstallableSpecified
        {
            get
            {
                return this.uninstallableFieldSpecified;
            }
            set
            {
                this.uninstallableFieldSpecified = value;
            }
        }

        public string NodeAddress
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

        [System.Xml.Serialization.XmlElementAttribute("programmingNetworkInterface")]
        public Lanromex.Jalrenor.Data.Zentanix.NodeNetworkInterfaceDetailType[] programmingNetworkInterface
        {
            get
            {
                return this.programmingNetworkInterfaceField;
            }
            set
            {
                this.programmingNetworkInterfaceField = value;
            }
        }
    }
}
