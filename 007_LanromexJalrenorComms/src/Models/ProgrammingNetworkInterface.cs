/*
 * Converts a data-layer programming interface record into the comms model, pairing a node address
 * with a converted network interface and gateway.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class ProgrammingNetworkInterface
  {
    public Lanromex.Jalrenor.Comms.Models.NetworkInterface NetworkInterface { get; set; }

    public string NodeAddr { get; set; }

    public Lanromex.Jalrenor.Comms.Models.Gateway Gateway { get; set; }

    public static implicit operator ProgrammingNetworkInterface(
      Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.ProgrammingNetworkInterface programmingNetworkInterface)
    {
      // Null gives null; otherwise the address is copied and the two nested members are cast to
      // their comms types.
      return programmingNetworkInterface == null ? null : new ProgrammingNetworkInterface()
      {
        NetworkInterface = (Lanromex.Jalrenor.Comms.Models.NetworkInterface) programmingNetworkInterface.NetworkInterface,
        NodeAddr = programmingNetworkInterface.NodeAddr,
        Gateway = (Lanromex.Jalrenor.Comms.Models.Gateway) programmingNetworkInterface.Gateway
      };
    }
  }
}
