/*
 * Copies the three central configuration status strings from the data-layer record into a
 * comms-side object of the same shape, field by field.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class CentralConfigurationInfo
  {
    public string CentralConfigType { get; set; }

    public string CentralConfigBackupStatus { get; set; }

    public string CentralConfigSlaveStatus { get; set; }

    public static implicit operator CentralConfigurationInfo(
      Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.CentralConfigurationInfo centralConfigurationInfo)
    {
      // A null source gives null; otherwise each string is copied as is, so null or empty values
      // carry over unchanged.
      return centralConfigurationInfo == null ? null : new CentralConfigurationInfo()
      {
        CentralConfigType = centralConfigurationInfo.CentralConfigType,
        CentralConfigBackupStatus = centralConfigurationInfo.CentralConfigBackupStatus,
        CentralConfigSlaveStatus = centralConfigurationInfo.CentralConfigSlaveStatus
      };
    }
  }
}
