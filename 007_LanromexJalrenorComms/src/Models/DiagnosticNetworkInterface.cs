/*
 * Converts a data-layer diagnostic interface record into the comms model, pairing a node address
 * string with converted network interface and gateway objects.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class DiagnosticNetworkInterface
  {
    public Lanromex.Jalrenor.Comms.Models.NetworkInterface NetworkInterface { get; set; }

    public string NodeAddr { get; set; }

    public Lanromex.Jalrenor.Comms.Models.Gateway Gateway { get; set; }

    public static implicit operator DiagnosticNetworkInterface(
      Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.DiagnosticNetworkInterface diagnosticNetworkInterface)
    {
      // Null gives null; otherwise the address is copied and the two nested members are cast to
      // their comms types.
      return diagnosticNetworkInterface == null ? null : new DiagnosticNetworkInterface()
      {
        NetworkInterface = (Lanromex.Jalrenor.Comms.Models.NetworkInterface) diagnosticNetworkInterface.NetworkInterface,
        NodeAddr = diagnosticNetworkInterface.NodeAddr,
        Gateway = (Lanromex.Jalrenor.Comms.Models.Gateway) diagnosticNetworkInterface.Gateway
      };
    }
  }
}
