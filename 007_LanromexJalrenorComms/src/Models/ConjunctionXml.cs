/*
 * Copies a conjunction's name into the comms-side ConjunctionXml.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class ConjunctionXml
  {
    public string Name { get; set; }

    public static implicit operator ConjunctionXml(Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.ConjunctionXml conjunction)
    {
      // The source must be non-null, since Name is read directly.
      return new ConjunctionXml()
      {
        Name = conjunction.Name
      };
    }
  }
}
