using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
	[Serializable]
	[GeneratedCode("xsd", "4.8.3928.0")]
	[XmlType(Namespace = "http://www.service-info.example/vehicle/v1", IncludeInSchema = false)]
	public enum ItemsChoiceType1
	{
		aRegistration,
		aVin,
		country,
		date,
		registration,
		vin
	}
}
