/*
 * Builds a comms compliance record from the data-layer one by converting its segment and name
 * parts and casting its type to SoftwareType.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class ComplianceDid
  {
    public Lanromex.Jalrenor.Comms.Models.ConditionSegment Items { get; set; }

    public SoftwareType Type { get; set; }

    public ConjunctionXml Xml { get; set; }

    public static implicit operator ComplianceDid(Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.ComplianceDid complianceDid)
    {
      // The source must not be null, since its members are read directly.
      return new ComplianceDid()
      {
        Items = (Lanromex.Jalrenor.Comms.Models.ConditionSegment) complianceDid.Items,
        Type = (SoftwareType) complianceDid.Type,
        Xml = (ConjunctionXml) complianceDid.Xml
      };
    }
  }
}
