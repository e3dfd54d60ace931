using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
	[Serializable]
	[GeneratedCode("xsd", "4.8.3928.0")]
	[XmlType(Namespace = "idstools-2", IncludeInSchema = false)]
	public enum ItemChoiceType
	{
		Hex,
		Int,
		Real,
		Str
	}
}
