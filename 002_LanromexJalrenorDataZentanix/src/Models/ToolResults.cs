using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models;

/// <summary>
/// User Interface construction information for an FBK Screen
/// </summary>
[Serializable]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class otxScreenType
{
    private signatureNameType screenNameField;
    private string screenLocationField;
    private DateTime timeField;
    private dtcInformationType[] dtcInformationField;
    private syncInformationType[] syncInformationField;
    private tsbLinkType[] tsbLinkField;
    private etisLinkType[] etisLinkField;
    private string imageNameField;
    private string ignitionStateField;
    private questionType[] questionsField;
    private valuesType valuesField;
    private outcomeType outcomeField;
    private bool vciField;
    private bool vmiField;
    private string otxField;
    private string versionField;

    public signatureNameType screenName {
        get => screenNameField;
        set => screenNameField = value;
    }

    public string screenLocation {
        get => screenLocationField;
        set => screenLocationField = value;
    }

    public DateTime time {
        get => timeField;
        set => timeField = value;
    }

    [XmlElement("dtcInformation")]
    public dtcInformationType[] dtcInformation {
        get => dtcInformationField;
        set => dtcInformationField = value;
    }

    [XmlElement("syncInformation")]
    public syncInformationType[] syncInformation {
        get => syncInformationField;
        set => syncInformationField = value;
    }

    [XmlElement("tsbLink")]
    public tsbLinkType[] tsbLink {
        get => tsbLinkField;
        set => tsbLinkField = value;
    }

    [XmlElement("etisLink")]
    public etisLinkType[] etisLink {
        get => etisLinkField;
        set => etisLinkField = value;
    }

    public string imageName {
        get => imageNameField;
        set => imageNameField = value;
    }

    [XmlElement(DataType = "integer")]
    public string ignitionState {
        get => ignitionStateField;
        set => ignitionStateField = value;
    }

    [XmlArrayItem("question", IsNullable = false)]
    public questionType[] questions {
        get => questionsField;
        set => questionsField = value;
    }

    public valuesType values {
        get => valuesField;
        set => valuesField = value;
    }

    public outcomeType outcome {
        get => outcomeField;
        set => outcomeField = value;
    }

    [XmlAttribute]
    public bool vci {
        get => vciField;
        set => vciField = value;
    }

    [XmlAttribute]
    public bool vmi {
        get => vmiField;
        set => vmiField = value;
    }

    [XmlAttribute]
    public string otx {
        get => otxField;
        set => otxField = value;
    }

    [XmlAttribute]
    public string version {
        get => versionField;
        set => versionField = value;
    }
}

[Serializable]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class dtcInformationType
{

    private dtc1[] dtcField;

    private string elapsedTimeField;

    private string statusField;

    private string exceptionField;

    [XmlElement("dtc")]
    public dtc1[] dtc {
        get {
            return this.dtcField;
        }
        set {
            this.dtcField = value;
        }
    }

    public string elapsedTime
    {
        get
        {
            return this.elapsedTimeField;
        }
        set
        {
            this.elapsedTimeField = value;
        }
    }

    public string status
    {
        get
        {
            return this.statusField;
        }
        set
        {
            this.statusField = value;
        }
    }

    public string exception
    {
        get
        {
            return this.exceptionField;
        }
        set
        {
            this.exceptionField = value;
        }
    }
}

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class syncInformationType
{

    private string[] installApplicationField;

    private string[] uninstallApplicationField;

    private string[] subtypeToCheckField;

    private bool selectServiceProvisioningField;

    private bool selectServiceProvisioningFieldSpecified;

    [XmlElement("installApplication")]
    public string[] installApplication
    {
        get
        {
            return this.installApplicationField;
        }
        set
        {
            this.installApplicationField = value;
        }
    }

    [XmlElement("uninstallApplication")]
    public string[] uninstallApplication
    {
        get
        {
            return this.uninstallApplicationField;
        }
        set
        {
            this.uninstallApplicationField = value;
        }
    }

    [XmlElement("subtypeToCheck")]
    public string[] subtypeToCheck
    {
        get
        {
            return this.subtypeToCheckField;
        }
        set
        {
            this.subtypeToCheckField = value;
        }
    }

    public bool selectServiceProvisioning
    {
        get
        {
            return this.selectServiceProvisioningField;
        }
        set
        {
            this.selectServiceProvisioningField = value;
        }
    }

    [XmlIgnore()]
    public bool selectServiceProvisioningSpecified
    {
        get
        {
            return this.selectServiceProvisioningFieldSpecified;
        }
        set
        {
            this.selectServiceProvisioningFieldSpecified = value;
        }
    }
}

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class tsbLinkType
{

    private bool pressedField;

    private string textField;

    private string tsbField;

    [XmlAttribute()]
    public bool pressed
    {
        get
        {
            return this.pressedField;
        }
        set
        {
            this.pressedField = value;
        }
    }

    [XmlAttribute()]
    public string text
    {
        get
        {
            return this.textField;
        }
        set
        {
            this.textField = value;
        }
    }

    [XmlAttribute()]
    public string tsb
    {
        get
        {
            return this.tsbField;
        }
        set
        {
            this.tsbField = value;
        }
    }
}

[Serializable]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class valuesType
{

    private measurementDataType measurementDataField;

    private vehicleDataItemType[] vehicleDataField;

    private inputDataItemType[] inputDataField;

    private staticResultsType staticResultsField;

    public measurementDataType measurementData {
        get => this.measurementDataField;
        set => this.measurementDataField = value;
    }

    [XmlArrayItem("vehicleDataItem", IsNullable = false)]
    public vehicleDataItemType[] vehicleData {
        get => this.vehicleDataField;
        set => this.vehicleDataField = value;
    }

    [XmlArrayItem("inputDataItem", IsNullable = false)]
    public inputDataItemType[] inputData {
        get => this.inputDataField;
        set => this.inputDataField = value;
    }

    public staticResultsType staticResults {
        get => this.staticResultsField;
        set => this.staticResultsField = value;
    }
}

[Serializable]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class measurementDataType
{

    private measurementItemType measurementItemField;

    public measurementItemType measurementItem {
        get => this.measurementItemField;
        set => this.measurementItemField = value;
    }
}

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class measurementItemType
{

    private string nameField;

    private probeType probe1Field;

    private probeType probe2Field;

    private configType configField;

    private quantityValueType quantityValueField;

    public string name
    {
        get
        {
            return this.nameField;
        }
        set
        {
            this.nameField = value;
        }
    }

    public probeType probe1
    {
        get
        {
            return this.probe1Field;
        }
        set
        {
            this.probe1Field = value;
        }
    }

    public probeType probe2
    {
        get
        {
            return this.probe2Field;
        }
        set
        {
            this.probe2Field = value;
        }
    }

    public configType config
    {
        get
        {
            return this.configField;
        }
        set
        {
            this.configField = value;
        }
    }

    public quantityValueType quantityValue
    {
        get
        {
            return this.quantityValueField;
        }
        set
        {
            this.quantityValueField = value;
        }
    }
}

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class configType
{

    private string pkpkField;

    private string waveField;

    private string freqField;

    private string resistorField;

    [XmlAttribute()]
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

    [XmlAttribute()]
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

    [XmlAttribute()]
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

    [XmlAttribute()]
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

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class quantityValueType
{

    private string lowerLimitField;

    private string upperLimitField;

    private string unitField;

    private string literalValueField;

    private string valueField;

    [XmlAttribute()]
    public string lowerLimit
    {
        get
        {
            return this.lowerLimitField;
        }
        set
        {
            this.lowerLimitField = value;
        }
    }

    [XmlAttribute()]
    public string upperLimit
    {
        get
        {
            return this.upperLimitField;
        }
        set
        {
            this.upperLimitField = value;
        }
    }

    [XmlAttribute()]
    public string unit
    {
        get
        {
            return this.unitField;
        }
        set
        {
            this.unitField = value;
        }
    }

    [XmlAttribute()]
    public string literalValue
    {
        get
        {
            return this.literalValueField;
        }
        set
        {
            this.literalValueField = value;
        }
    }

    [XmlText()]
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

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class vehicleDataItemType
{

    private string nameField;

    private string datanameField;

    private quantityValueType quantityValueField;

    private string stateField;

    public string name
    {
        get
        {
            return this.nameField;
        }
        set
        {
            this.nameField = value;
        }
    }

    public string dataname
    {
        get
        {
            return this.datanameField;
        }
        set
        {
            this.datanameField = value;
        }
    }

    public quantityValueType quantityValue
    {
        get
        {
            return this.quantityValueField;
        }
        set
        {
            this.quantityValueField = value;
        }
    }

    public string state
    {
        get
        {
            return this.stateField;
        }
        set
        {
            this.stateField = value;
        }
    }
}

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class inputDataItemType
{

    private string nameField;

    private inputValueType inputValueField;

    public string name
    {
        get
        {
            return this.nameField;
        }
        set
        {
            this.nameField = value;
        }
    }

    public inputValueType inputValue
    {
        get
        {
            return this.inputValueField;
        }
        set
        {
            this.inputValueField = value;
        }
    }
}

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class staticResultsType
{

    private string statusField;

    private string[] resultSummaryField;

    public string status
    {
        get
        {
            return this.statusField;
        }
        set
        {
            this.statusField = value;
        }
    }

    [XmlElement("resultSummary")]
    public string[] resultSummary
    {
        get
        {
            return this.resultSummaryField;
        }
        set
        {
            this.resultSummaryField = value;
        }
    }
}

[Serializable]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class outcomeType
{

    private componentFaultType faultField;

    private string returnTypeField;

    private string decisionField;

    private string multiGotoField;

    public componentFaultType fault
    {
        get
        {
            return this.faultField;
        }
        set
        {
            this.faultField = value;
        }
    }

    [XmlAttribute()]
    public string returnType
    {
        get
        {
            return this.returnTypeField;
        }
        set
        {
            this.returnTypeField = value;
        }
    }

    [XmlAttribute()]
    public string decision
    {
        get
        {
            return this.decisionField;
        }
        set
        {
            this.decisionField = value;
        }
    }

    [XmlAttribute()]
    public string multiGoto
    {
        get
        {
            return this.multiGotoField;
        }
        set
        {
            this.multiGotoField = value;
        }
    }
}

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class componentFaultType
{

    private componentType componentField;

    private string messageField;

    public componentType component
    {
        get
        {
            return this.componentField;
        }
        set
        {
            this.componentField = value;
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
}

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class componentType
{

    private procrefType procrefField;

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
}

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.service-info.example/otx-fbk")]
public class resultsType
{

    private componentType[] componentsField;

    private string faultTypeField;

    private string typeField;

    private string vciField;

    private string vmiField;

    [XmlArrayItem("component", IsNullable = false)]
    public componentType[] components
    {
        get
        {
            return this.componentsField;
        }
        set
        {
            this.componentsField = value;
        }
    }

    public string faultType
    {
        get
        {
            return this.faultTypeField;
        }
        set
        {
            this.faultTypeField = value;
        }
    }

    [XmlAttribute()]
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

    [XmlAttribute()]
    public string vci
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

    [XmlAttribute()]
    public string vmi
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
}

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "idstools-2")]
[XmlRoot("VDR", Namespace = "idstools-2", IsNullable = false)]
public class VDRResultType
{

    private ModuleProtocolType[] moduleProtocolField;

    private System.DateTime timestampField;

    private bool timestampFieldSpecified;

    [XmlElement("ModuleProtocol")]
    public ModuleProtocolType[] ModuleProtocol
    {
        get
        {
            return this.moduleProtocolField;
        }
        set
        {
            this.moduleProtocolField = value;
        }
    }

    [XmlAttribute()]
    public System.DateTime timestamp
    {
        get
        {
            return this.timestampField;
        }
        set
        {
            this.timestampField = value;
        }
    }

    [XmlIgnore()]
    public bool timestampSpecified
    {
        get
        {
            return this.timestampFieldSpecified;
        }
        set
        {
            this.timestampFieldSpecified = value;
        }
    }
}

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "idstools-2")]
[XmlRoot("ModuleProtocol", Namespace = "idstools-2", IsNullable = false)]
public class ModuleProtocolType
{
    private string moduleNameField;
    private string protocolField;
    public string ModuleName {
        get => this.moduleNameField;
        set => this.moduleNameField = value;
    }

    public string Protocol {
        get => this.protocolField;
        set => this.protocolField = value;
    }
}

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "idstools-2")]
[XmlRoot("VCI", Namespace = "idstools-2", IsNullable = false)]
public class VCIType
{

    private VCIdeviceType typeField;

    private string serialNumberField;

    private string firmwareField;

    private ConnectionType connectionField;

    private System.DateTime timestampField;

    private bool timestampFieldSpecified;

    public VCIdeviceType Type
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

    public string SerialNumber
    {
        get
        {
            return this.serialNumberField;
        }
        set
        {
            this.serialNumberField = value;
        }
    }

    public string Firmware
    {
        get
        {
            return this.firmwareField;
        }
        set
        {
            this.firmwareField = value;
        }
    }

    public ConnectionType Connection
    {
        get
        {
            return this.connectionField;
        }
        set
        {
            this.connectionField = value;
        }
    }

    [XmlAttribute()]
    public System.DateTime timestamp
    {
        get
        {
            return this.timestampField;
        }
        set
        {
            this.timestampField = value;
        }
    }

    [XmlIgnore()]
    public bool timestampSpecified
    {
        get
        {
            return this.timestampFieldSpecified;
        }
        set
        {
            this.timestampFieldSpecified = value;
        }
    }
}

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "idstools-2")]
[XmlRoot("TurboBoost", Namespace = "idstools-2", IsNullable = false)]
public class TurboToolResultType
{

    private FuelPressureType barometricPressureField;

    private FuelPressureType manifoldAbsolutePressureField;

    private FuelPressureType exhaustBackPressureField;

    private TemperatureType engineOilTemperatureField;

    private SuccessType passFailField;

    private ValvePositionType valvePositionField;

    private FuelPressureType exhaustBackPressure1Field;

    private FuelPressureType exhaustBackPressure2Field;

    private FuelPressureType exhaustBackPressure3Field;

    private FuelPressureType manifoldGaugePressure1Field;

    private FuelPressureType manifoldGaugePressure2Field;

    private FuelPressureType manifoldGaugePressure3Field;

    private FuelPressureType manifoldGaugePressureMaxField;

    private System.DateTime timestampField;

    private bool timestampFieldSpecified;

    public FuelPressureType BarometricPressure
    {
        get
        {
            return this.barometricPressureField;
        }
        set
        {
            this.barometricPressureField = value;
        }
    }

    public FuelPressureType ManifoldAbsolutePressure
    {
        get
        {
            return this.manifoldAbsolutePressureField;
        }
        set
        {
            this.manifoldAbsolutePressureField = value;
        }
    }

    public FuelPressureType ExhaustBackPressure
    {
        get
        {
            return this.exhaustBackPressureField;
        }
        set
        {
            this.exhaustBackPressureField = value;
        }
    }

    public TemperatureType EngineOilTemperature
    {
        get
        {
            return this.engineOilTemperatureField;
        }
        set
        {
            this.engineOilTemperatureField = value;
        }
    }

    public SuccessType PassFail
    {
        get
        {
            return this.passFailField;
        }
        set
        {
            this.passFailField = value;
        }
    }

    public ValvePositionType ValvePosition
    {
        get
        {
            return this.valvePositionField;
        }
        set
        {
            this.valvePositionField = value;
        }
    }

    public FuelPressureType ExhaustBackPressure1
    {
        get
        {
            return this.exhaustBackPressure1Field;
        }
        set
        {
            this.exhaustBackPressure1Field = value;
        }
    }

    public FuelPressureType ExhaustBackPressure2
    {
        get
        {
            return this.exhaustBackPressure2Field;
        }
        set
        {
            this.exhaustBackPressure2Field = value;
        }
    }

    public FuelPressureType ExhaustBackPressure3
    {
        get
        {
            return this.exhaustBackPressure3Field;
        }
        set
        {
            this.exhaustBackPressure3Field = value;
        }
    }

    public FuelPressureType ManifoldGaugePressure1
    {
        get
        {
            return this.manifoldGaugePressure1Field;
        }
        set
        {
            this.manifoldGaugePressure1Field = value;
        }
    }

    public FuelPressureType ManifoldGaugePressure2
    {
        get
        {
            return this.manifoldGaugePressure2Field;
        }
        set
        {
            this.manifoldGaugePressure2Field = value;
        }
    }

    public FuelPressureType ManifoldGaugePressure3
    {
        get
        {
            return this.manifoldGaugePressure3Field;
        }
        set
        {
            this.manifoldGaugePressure3Field = value;
        }
    }

    public FuelPressureType ManifoldGaugePressureMax
    {
        get
        {
            return this.manifoldGaugePressureMaxField;
        }
        set
        {
            this.manifoldGaugePressureMaxField = value;
        }
    }

    [XmlAttribute()]
    public System.DateTime timestamp
    {
        get
        {
            return this.timestampField;
        }
        set
        {
            this.timestampField = value;
        }
    }

    [XmlIgnore()]
    public bool timestampSpecified
    {
        get
        {
            return this.timestampFieldSpecified;
        }
        set
        {
            this.timestampFieldSpecified = value;
        }
    }
}

[SerializableAttribute()]
[GeneratedCode("xsd", "4.8.3928.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "idstools-2")]
[XmlRoot("ToolEntry", Namespace = "idstools-2", IsNullable = false)]
public class ToolEventType
{

    private string toolNameField;

    private System.DateTime timeField;

    public string ToolName
    {
        get
        {
            return this.toolNameField;
        }
        set
        {
            this.toolNameField = value;
        }
    }

    public System.DateTime Time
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
