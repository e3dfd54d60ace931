/*
 * Converts a data-layer state into the comms model, converting its segment and name holder and
 * casting its type to SoftwareType.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class State
  {
    public Lanromex.Jalrenor.Comms.Models.ConditionSegment Items { get; set; }

    public SoftwareType Type { get; set; }

    public ConjunctionXml Xml { get; set; }

    public static implicit operator State(Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.State state)
    {
      // Requires a non-null source, since its members are read directly.
      return new State()
      {
        Items = (Lanromex.Jalrenor.Comms.Models.ConditionSegment) state.Items,
        Type = (SoftwareType) state.Type,
        Xml = (ConjunctionXml) state.Xml
      };
    }
  }
}
