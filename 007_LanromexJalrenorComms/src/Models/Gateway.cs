/*
 * Copies a gateway's type string from the data-layer gateway into the comms one.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class Gateway
  {
    public string GatewayType { get; set; }

    public static implicit operator Gateway(Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.Gateway gateway)
    {
      // Null input gives null rather than an empty gateway.
      return gateway == null ? null : new Gateway()
      {
        GatewayType = gateway.GatewayType
      };
    }
  }
}
