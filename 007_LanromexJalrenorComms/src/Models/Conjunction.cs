/*
 * Converts a data-layer conjunction, keeping its type value and converting its name holder to the
 * comms ConjunctionXml.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class Conjunction
  {
    public ConjunctionType Type { get; set; }

    public Lanromex.Jalrenor.Comms.Models.ConjunctionXml Xml { get; set; }

    public static implicit operator Conjunction(Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.Conjunction conjunction)
    {
      // The source is expected to be non-null because its members are read directly.
      return new Conjunction()
      {
        Type = conjunction.Type,
        Xml = (Lanromex.Jalrenor.Comms.Models.ConjunctionXml) conjunction.Xml
      };
    }
  }
}
