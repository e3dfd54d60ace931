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
    [XmlType(Namespace = "http://www.vehicle-data.example/otx-fbk")]
    public class historyType
    {
        private object[] itemsField;

        [XmlElement("otxDialog", typeof(otxDialogType))]
        [XmlElement("otxProcedure", typeof(otxProcedureType))]
        [XmlElement("otxRemoteCall", typeof(otxRemoteCallType))]
        [XmlElement("otxScreen", typeof(otxScreenType))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.vehicle-data.example/otx-fbk")]
    [XmlInclude(typeof(otxFileBrowserDialogType))]
    [XmlInclude(typeof(otxMessageDialogType))]
    [XmlInclude(typeof(otxChoiceDialogType))]
    [XmlInclude(typeof(otxConfirmDialogType))]
    [XmlInclude(typeof(otxDocumentDialogType))]
    [XmlInclude(typeof(otxInputDialogType))]
    [XmlInclude(typeof(otxOpenFileDialogType))]
    [XmlInclude(typeof(otxSaveFileDialogType))]
    [XmlInclude(typeof(otxSelectDirectoryDialogType))]
    public abstract class otxDialogType
    {
        private string titleField;

        private string messageField;

        private DateTime timeField;

        public string title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }

        public string message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }

        public DateTime time
        {
            get
            {
                return this.timeField;
            }
            set
            {
                this.timeField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.vehicle-data.example/otx-fbk")]
    public class otxFileBrowserDialogType : otxDialogType
    {
        private string resultField;

        public string result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.vehicle-data.example/otx-fbk")]
    [XmlInclude(typeof(otxChoiceDialogType))]
    [XmlInclude(typeof(otxConfirmDialogType))]
    public class otxMessageDialogType : otxDialogType
    {
        private dialogMessageType messageTypeField;

        public dialogMessageType messageType
        {
            get
            {
                return this.messageTypeField;
            }
            set
            {
                this.messageTypeField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.vehicle-data.example/otx-fbk")]
    public class otxChoiceDialogType : otxMessageDialogType
    {
        private choiceOptionType[] choiceOptionsField;

        private string resultField;

        [XmlArrayItem("choiceOption", IsNullable = false)]
        public choiceOptionType[] choiceOptions
        {
            get
            {
                return this.choiceOptionsField;
            }
            set
            {
                this.choiceOptionsField = value;
            }
        }

        [XmlElement(DataType = "integer")]
        public string result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.vehicle-data.example/otx-fbk")]
    public class choiceOptionType
    {
        private string idField;

        private string valueField;

        [XmlAttribute(DataType = "integer")]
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

        [XmlText]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.vehicle-data.example/otx-fbk")]
    public class otxConfirmDialogType : otxMessageDialogType
    {
        private dialogOptionType confirmOptionField;

        private bool confirmOptionFieldSpecified;

        private string resultField;

        public dialogOptionType confirmOption
        {
            get
            {
                return this.confirmOptionField;
            }
            set
            {
                this.confirmOptionField = value;
            }
        }

        [XmlIgnore]
        public bool confirmOptionSpecified
        {
            get
            {
                return this.confirmOptionFieldSpecified;
            }
            set
            {
                this.confirmOptionFieldSpecified = value;
            }
        }

        [XmlElement(DataType = "integer")]
        public string result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.vehicle-data.example/otx-fbk")]
    public class otxDocumentDialogType : otxDialogType
    {
        private string uriField;

        public string uri
        {
            get
            {
                return this.uriField;
            }
            set
            {
                this.uriField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.vehicle-data.example/otx-fbk")]
    public class otxInputDialogType : otxDialogType
    {
        private string initialValueField;

        private string instructionField;

        private string resultField;

        public string initialValue
        {
            get
            {
                return this.initialValueField;
            }
            set
            {
                this.initialValueField = value;
            }
        }

        public string instruction
        {
            get
            {
                return this.instructionField;
            }
            set
            {
                this.instructionField = value;
            }
        }

        public string result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.vehicle-data.example/otx-fbk")]
    public class otxOpenFileDialogType : otxDialogType
    {
        private string initialValueField;

        private string extensionsField;

        private bool allowMultiSelectField;

        private bool checkFileExistsField;

        private string[] resultField;

        public string initialValue
        {
            get
            {
                return this.initialValueField;
            }
            set
            {
                this.initialValueField = value;
            }
        }

        public string extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }

        public bool allowMultiSelect
        {
            get
            {
                return this.allowMultiSelectField;
            }
            set
            {
                this.allowMultiSelectField = value;
            }
        }

        public bool checkFileExists
        {
            get
            {
                return this.checkFileExistsField;
            }
            set
            {
                this.checkFileExistsField = value;
            }
        }

        [XmlArrayItem("stringValue", IsNullable = false)]
        public string[] result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.vehicle-data.example/otx-fbk")]
    public class otxSaveFileDialogType : otxDialogType
    {
        private string initialValueField;

        private string extensionsField;

        private bool checkFileExistsField;

        private string resultField;

        public string initialValue
        {
            get
            {
                return this.initialValueField;
            }
            set
            {
                this.initialValueField = value;
            }
        }

        public string extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }

        public bool checkFileExists
        {
            get
            {
                return this.checkFileExistsField;
            }
            set
            {
                this.checkFileExistsField = value;
            }
        }

        public string result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.vehicle-data.example/otx-fbk")]
    public class otxSelectDirectoryDialogType : otxDialogType
    {
        private string initialValueField;

        private string resultField;

        public string initialValue
        {
            get
            {
                return this.initialValueField;
            }
            set
            {
                this.initialValueField = value;
            }
        }

        public string result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.vehicle-data.example/otx-fbk")]
    public class otxProcedureType
    {
        private procrefType procrefField;

        private DateTime timeField;

        private string exitStatusField;

        private bool vciField;

        private bool vmiField;

        private string otxField;

        private string versionField;

        private transitionType transitionTypeField;

        public procrefType procref
        {
            get
            {
                return this.procrefField;
            }
            set
            {
                this.procrefField = value;
            }
        }

        public DateTime time
        {
            get
            {
                return this.timeField;
            }
            set
            {
                this.timeField = value;
            }
        }

        public string exitStatus
        {
            get
            {
                return this.exitStatusField;
            }
            set
            {
                this.exitStatusField = value;
            }
        }

        [XmlAttribute]
        public bool vci
        {
            get
            {
                return this.vciField;
            }
            set
            {
                this.vciField = value;
            }
        }

        [XmlAttribute]
        public bool vmi
        {
            get
            {
                return this.vmiField;
            }
            set
            {
                this.vmiField = value;
            }
        }

        [XmlAttribute]
        public string otx
        {
            get
            {
                return this.otxField;
            }
            set
            {
                this.otxField = value;
            }
        }

        [XmlAttribute]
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

        [XmlAttribute]
        public transitionType transitionType
        {
            get
            {
                return this.transitionTypeField;
            }
            set
            {
                this.transitionTypeField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://www.vehicle-data.example/otx-fbk")]
    public class procrefType
    {
        private object locationField;

        private procrefTypeLinkbase linkbaseField;

        private string linkbaseidrefField;

        private string uidrefField;

        private string procuidrefField;

        private string titleField;

        private string typeField;

        public object location
        {
            get
            {
                return this.locationField;
            }
            set
            {
                this.locationField = value;
            }
        }

        [XmlAttribute]
        public procrefTypeLinkbase linkbase
        {
            get
            {
                return this.linkbaseField;
            }
            set
            {
                this.linkbaseField = value;
            }
        }

        [XmlAttribute("linkbase-idref")]
        public string linkbaseidref
        {
            get
            {
                return this.linkbaseidrefField;
            }
            set
            {
                this.linkbaseidrefField = value;
            }
        }

        [XmlAttribute("uid-ref")]
        public string uidref
        {
            get
            {
                return this.uidrefField;
            }
            set
            {
                this.uidrefField = value;
            }
        }

        [XmlAttribute("proc-uid-ref")]
        public string procuidref
        {
            get
            {
                return this.procuidrefField;
            }
            set
            {
                this.procuidrefField = value;
            }
        }

        [XmlAttribute]
        public string title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }

        [XmlAttribute]
        public string type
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
    }
}
