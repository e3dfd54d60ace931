using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
	[Serializable]
	[GeneratedCode("xsd", "4.8.3928.0")]
	[XmlRoot("IgnitionType", Namespace = "idstools-2", IsNullable = false)]
	[XmlType(Namespace = "idstools-2")]
	public enum IgnitionEnumType
	{
		EDIS,
		TFI,
		COP
	}
}
