using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
	[Serializable]
	[GeneratedCode("xsd", "4.8.3928.0")]
	[XmlType(Namespace = "idstools-2", IncludeInSchema = false)]
	public enum ItemsChoiceType7
	{
		AdaptiveFuelTable,
		AuxiliaryData,
		BMS_RST,
		CFRSetup,
		CFRUpload,
		CentralCarConfiguration,
		DMR,
		DPS6Results,
		DataLogger,
		EGRTest,
		EVAPTestData,
		EVAPToolboxData,
		ElectronicThrottleControl,
		FPLDResults,
		FreezeFrame,
		FuelEconomy,
		FuelLeakTestResults,
		FuelSystemTest,
		HEV_BECM_Analysis,
		HPFST_B_Results,
		HVDeEnergizeResults,
		HighPressureFuelSystemTest,
		IDSError,
		IDSSymptoms,
		IgnitionTest,
		KeyFOB,
		LowPressureFuelSystemTest,
		MCPPostRequisites,
		MCPPreRequisites,
		MidtronicsBatteryTest,
		Misfire,
		Mode12,
		Mode6,
		Mode9Data,
		ModuleProgramming,
		Oscilloscope,
		PID,
		PilotLearnResults,
		PinpointEntry,
		PinpointExit,
		PinpointResults,
		PowerBalance,
		PumpLearnResults,
		RCHEVResults,
		RIFResults,
		RelativeCompression,
		RestraintControlModulePID,
		SelfTest,
		SessionMismatch,
		Snapshot,
		SpecificHEVResults,
		StaticRegenerationResults,
		ToolEntry,
		ToolExit,
		TurboBoost,
		VCI,
		VDR,
		VariableVaneTurbo
	}
}
