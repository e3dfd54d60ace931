/*
 * Converts a data-layer network interface into a comms view of its node address, class and gateway
 * that is read-only from outside the class.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class NetworkInterface
  {
    public string NodeAddr { get; private set; }

    public object NetworkInterfaceClass { get; private set; }

    public Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.Gateway Gateway { get; private set; }

    public static implicit operator NetworkInterface(Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.NetworkInterface networkInterface)
    {
      // Null gives null; the class object and gateway are the source's own objects, not converted
      // copies.
      return networkInterface == null ? null : new NetworkInterface()
      {
        NetworkInterfaceClass = networkInterface.NetworkInterfaceClass,
        NodeAddr = networkInterface.NodeAddr,
        Gateway = networkInterface.Gateway
      };
    }
  }
}
