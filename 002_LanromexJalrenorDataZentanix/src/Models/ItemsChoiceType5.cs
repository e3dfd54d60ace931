using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
	[Serializable]
	[GeneratedCode("xsd", "4.8.3928.0")]
	[XmlType(Namespace = "http://www.service-info.example/vehicle/v1", IncludeInSchema = false)]
	public enum ItemsChoiceType5
	{
		assemblies,
		coordinatedFlashAppList,
		description,
		id,
		intersectMapping,
		odxmdxMapping,
		parser,
		rationalMnemonicGroupName,
		revision,
		targetNode,
		tsbSequence,
		tsbSequenceNumber,
		tsbYear,
		wersConcern
	}
}
