using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;
using System.Collections.Generic;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class SupportingSoftwares
  {
    public List<object> SupportingSoftware { get; set; }

    public string FileSignature { get; set; }

    public List<object> State { get; set; }

    public List<object> FunctionType { get; set; }

    public List<object> WrapperDoc { get; set; }

    public List<object> LanguageCodes { get; set; }

    public string Type { get; set; }

    public string PartNumber { get; set; }

    /// <summary>
    /// Null input gives null. The list-valued members are cast to List&lt;object&gt;, not converted
    /// per element, so that cast fails at runtime unless the source is a List&lt;object&gt; or
    /// null.
    /// </summary>
    public static implicit operator SupportingSoftwares(
      Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.SupportingSoftwares supportingSoftwares)
    {
      return supportingSoftwares == null ? null : new SupportingSoftwares()
      {
        SupportingSoftware = (List<object>) supportingSoftwares.SupportingSoftware,
        FileSignature = supportingSoftwares.FileSignature,
        State = (List<object>) supportingSoftwares.State,
        FunctionType = (List<object>) supportingSoftwares.FunctionType,
        WrapperDoc = (List<object>) supportingSoftwares.WrapperDoc,
        LanguageCodes = (List<object>) supportingSoftwares.LanguageCodes,
        Type = supportingSoftwares.Type,
        PartNumber = supportingSoftwares.PartNumber
      };
    }
  }
}
