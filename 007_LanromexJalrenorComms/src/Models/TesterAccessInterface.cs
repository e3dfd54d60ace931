/*
 * Wraps a network interface class, converting it from the data layer into the comms model.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class TesterAccessInterface
  {
    public Lanromex.Jalrenor.Comms.Models.NetworkInterfaceClass NetworkInterfaceClass { get; set; }

    public static implicit operator TesterAccessInterface(
      Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.TesterAccessInterface testerAccessInterface)
    {
      // Null gives null; otherwise the class member is cast to the comms NetworkInterfaceClass.
      return testerAccessInterface == null ? null : new TesterAccessInterface()
      {
        NetworkInterfaceClass = (Lanromex.Jalrenor.Comms.Models.NetworkInterfaceClass) testerAccessInterface.NetworkInterfaceClass
      };
    }
  }
}
