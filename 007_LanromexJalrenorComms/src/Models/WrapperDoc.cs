/*
 * Converts a data-layer wrapper document record into the comms model, converting its segment and
 * name holder and casting its type to SoftwareType.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class WrapperDoc
  {
    public Lanromex.Jalrenor.Comms.Models.ConditionSegment Items { get; set; }

    public SoftwareType Type { get; set; }

    public ConjunctionXml Xml { get; set; }

    public static implicit operator WrapperDoc(Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.WrapperDoc wrapperDoc)
    {
      // Requires a non-null source, since its members are read directly.
      return new WrapperDoc()
      {
        Items = (Lanromex.Jalrenor.Comms.Models.ConditionSegment) wrapperDoc.Items,
        Type = (SoftwareType) wrapperDoc.Type,
        Xml = (ConjunctionXml) wrapperDoc.Xml
      };
    }
  }
}
