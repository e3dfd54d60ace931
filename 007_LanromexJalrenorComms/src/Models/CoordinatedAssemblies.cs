/*
 * Converts coordinated assembly data into the comms model, turning the conjunction and name holder
 * into comms types and casting the type to SoftwareType.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class CoordinatedAssemblies
  {
    public Lanromex.Jalrenor.Comms.Models.Conjunction Items { get; set; }

    public SoftwareType Type { get; set; }

    public ConjunctionXml Xml { get; set; }

    public static implicit operator CoordinatedAssemblies(
      Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.CoordinatedAssemblies assemblies)
    {
      // Requires a non-null source, since its members are read directly.
      return new CoordinatedAssemblies()
      {
        Items = (Lanromex.Jalrenor.Comms.Models.Conjunction) assemblies.Items,
        Type = (SoftwareType) assemblies.Type,
        Xml = (ConjunctionXml) assemblies.Xml
      };
    }
  }
}
