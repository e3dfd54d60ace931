using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
	[Serializable]
	[GeneratedCode("xsd", "4.8.3928.0")]
	[XmlRoot("RIFTestType", Namespace = "idstools-2", IsNullable = false)]
	[XmlType(Namespace = "idstools-2")]
	public enum RIFEnumType
	{
		[XmlEnum("FRP Check")]
		FRPCheck,
		[XmlEnum("Stop Button Use")]
		StopButtonUse,
		[XmlEnum("Comms Setup")]
		CommsSetup,
		[XmlEnum("Injector Flow")]
		InjectorFlow,
		[XmlEnum("Raw Data Points")]
		RawDataPoints,
		[XmlEnum("Routine Terminate")]
		RoutineTerminate,
		[XmlEnum("Number of Retests")]
		NumberofRetests,
		[XmlEnum("Last Screen Logged")]
		LastScreenLogged,
		[XmlEnum("Other Results")]
		OtherResults
	}
}
