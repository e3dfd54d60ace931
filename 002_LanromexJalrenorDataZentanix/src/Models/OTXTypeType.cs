using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
	[Serializable]
	[GeneratedCode("xsd", "4.8.3928.0")]
	[XmlType(Namespace = "urn:lanromex/interface/Application/Packaging/v2")]
	public enum OTXTypeType
	{
		CONFIGURATION,
		DATA_COLLECTOR,
		DIAGNOSTIC_TEST,
		INSTALLATION,
		MODULENEUTRAL,
		PROGRAMMING,
		SERVICEFUNCTION,
		VEHICLE_ID
	}
}
