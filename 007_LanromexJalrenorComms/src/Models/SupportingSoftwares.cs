/*
 * Converts a data-layer supporting software entry into the comms model, copying its signature,
 * type and part number strings and its five object lists.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;
using System.Collections.Generic;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class SupportingSoftwares
  {
    /// <summary>
    /// Holds raw objects; nested entries get no conversion here.
    /// </summary>
    public List<object> SupportingSoftware { get; set; }

    public string FileSignature { get; set; }

    public List<object> State { get; set; }

    public List<object> FunctionType { get; set; }

    public List<object> WrapperDoc { get; set; }

    public List<object> LanguageCodes { get; set; }

    public string Type { get; set; }

    public string PartNumber { get; set; }

    /// <summary>
    /// Null input gives null. The list-valued members are the source's own lists, not converted
    /// per element.
    /// </summary>
    public static implicit operator SupportingSoftwares(
      Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.SupportingSoftwares supportingSoftwares)
    {
      // Because those lists are shared, adding to or removing from one on either side shows on the
      // other; for example clearing the result's State list also empties the source's.
      return supportingSoftwares == null ? null : new SupportingSoftwares()
      {
        SupportingSoftware = supportingSoftwares.SupportingSoftware,
        FileSignature = supportingSoftwares.FileSignature,
        State = supportingSoftwares.State,
        FunctionType = supportingSoftwares.FunctionType,
        WrapperDoc = supportingSoftwares.WrapperDoc,
        LanguageCodes = supportingSoftwares.LanguageCodes,
        Type = supportingSoftwares.Type,
        PartNumber = supportingSoftwares.PartNumber
      };
    }
  }
}
