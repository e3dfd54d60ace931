/*
 * Copies a spec category's type and its diagnostic and programming DidValue and response strings
 * from the data layer into the comms model.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class SpecCategory
  {
    public string Type { get; set; }

    public string DiagnosticSpecDidValue { get; set; }

    public string DiagnosticSpecDidResponse { get; set; }

    public string ProgSpecDidValue { get; set; }

    public string ProgSpecDidResponse { get; set; }

    public static implicit operator SpecCategory(Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.SpecCategory specCategory)
    {
      // Null gives null; all five strings are copied unchanged, so null or empty values carry
      // over.
      return specCategory == null ? null : new SpecCategory()
      {
        Type = specCategory.Type,
        DiagnosticSpecDidValue = specCategory.DiagnosticSpecDidValue,
        DiagnosticSpecDidResponse = specCategory.DiagnosticSpecDidResponse,
        ProgSpecDidValue = specCategory.ProgSpecDidValue,
        ProgSpecDidResponse = specCategory.ProgSpecDidResponse
      };
    }
  }
}
