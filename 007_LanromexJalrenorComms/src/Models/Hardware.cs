/*
 * Copies a hardware entry's part number and DidValue strings into the comms model.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class Hardware
  {
    public string HardwarePartNumber { get; set; }

    public string DidValue { get; set; }

    public static implicit operator Hardware(Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.Hardware hardware)
    {
      // Null gives null, so a null list entry converts to null instead of failing.
      return hardware == null ? null : new Hardware()
      {
        HardwarePartNumber = hardware.HardwarePartNumber,
        DidValue = hardware.DidValue
      };
    }
  }
}
