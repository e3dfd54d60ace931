/*
 * Copies a modified configuration's response, DidValue and DidType strings from the data layer
 * into the comms model.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class ModifiedConfig
  {
    public string Response { get; set; }

    public string DidValue { get; set; }

    public string DidType { get; set; }

    public static implicit operator ModifiedConfig(Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.ModifiedConfig modifiedConfig)
    {
      // Null gives null; the three strings are copied unchanged, including null ones.
      return modifiedConfig == null ? null : new ModifiedConfig()
      {
        Response = modifiedConfig.Response,
        DidValue = modifiedConfig.DidValue,
        DidType = modifiedConfig.DidType
      };
    }
  }
}
