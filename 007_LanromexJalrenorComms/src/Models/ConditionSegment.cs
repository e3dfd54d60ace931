/*
 * Copies a condition segment's reference string from the data-layer type.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class ConditionSegment
  {
    public string Ref { get; set; }

    public static implicit operator ConditionSegment(Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.ConditionSegment segment)
    {
      // Expects a non-null segment, as Ref is read directly.
      return new ConditionSegment()
      {
        Ref = segment.Ref
      };
    }
  }
}
