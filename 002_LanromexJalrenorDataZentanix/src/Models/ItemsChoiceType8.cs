using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
	[Serializable]
	[GeneratedCode("xsd", "4.8.3928.0")]
	[XmlType(Namespace = "idsfdbck-4", IncludeInSchema = false)]
	public enum ItemsChoiceType8
	{
		[XmlEnum("http://www.service-info.example/otx-fbk:otxConfig")]
		otxConfig,
		[XmlEnum("http://www.service-info.example/vehicle/v1:vehicle-mismatch")]
		vehiclemismatch,
		[XmlEnum("http://www.service-info.example/vehicle/v1:vehicle-update")]
		vehicleupdate,
		clientSystemData,
		contentNotFound,
		dataCollection,
		diagnosis,
		diagnosisStartRequested,
		diagnosticList,
		@event,
		indictment,
		languageChange,
		manualDiagnosis,
		postRepair,
		postRepairList,
		recommendedProcedureExecution,
		recommendedProcedureList,
		repair,
		repairInstructionList,
		selectedSymptomList,
		sessionClose,
		sessionOpen,
		vehicleConnectivity,
		vehicleId,
		workflowState,
		[XmlEnum("idstools-2:IDSTools")]
		IDSTools,
		[XmlEnum("vmstools-1:VMSTools")]
		VMSTools
	}
}
