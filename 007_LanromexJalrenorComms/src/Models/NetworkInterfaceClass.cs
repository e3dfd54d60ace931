/*
 * Copies a network interface class's name, protocol, data rate, pins and Dlcname from the data
 * layer into the comms model.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class NetworkInterfaceClass
  {
    public string NetworkName { get; set; }

    public string NetworkProtocol { get; set; }

    public long NetworkDataRate { get; set; }

    public string Pins { get; set; }

    public string Dlcname { get; set; }

    public static implicit operator NetworkInterfaceClass(
      Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.NetworkInterfaceClass networkInterface)
    {
      // Null gives null; the data rate is copied as a long, the rest as strings, unchanged.
      return networkInterface == null ? null : new NetworkInterfaceClass()
      {
        NetworkName = networkInterface.NetworkName,
        NetworkProtocol = networkInterface.NetworkProtocol,
        NetworkDataRate = networkInterface.NetworkDataRate,
        Pins = networkInterface.Pins,
        Dlcname = networkInterface.Dlcname
      };
    }
  }
}
