using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
	[Serializable]
	[GeneratedCode("xsd", "4.8.3928.0")]
	[XmlType(Namespace = "urn:lanromex/Application/Packaging/v2")]
	public enum ResourceType
	{
		MDX,
		OTX,
		ODX,
		TSB,
		PROC,
		GRAPHIC,
		MASTER_MODULE_LIST,
		VEHICLEGRAPHIC,
		MASTER_DID_LIST_IDENTIFIER,
		SIGNALHELPTEXT,
		MODULE_GROUP,
		RESOURCES,
		OTXAPP,
		MASTER_DID_LIST,
		HOOKUPSCREEN,
		VehicleNeutralVariant,
		DIAGNOSTIC_TROUBLE_CODE,
		ComplexTool,
		DTC_FAILURE_TYPE,
		DTCSTATUSBYTEPROC,
		DTC_STATUS_BYTE_MAPPING,
		DTC_STATUS_BYTE_BUNDLE,
		DiagnosticVariant,
		ALT_MDX,
		CV_META_DATA
	}
}
