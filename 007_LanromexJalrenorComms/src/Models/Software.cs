/*
 * Converts a data-layer software entry into the comms model. Supporting software entries are each
 * converted into a new list. State, FunctionType, WrapperDoc and LanguageCodes stay the source's
 * own object lists, while sizes, sequence and flags are copied as values.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;
using System.Collections.Generic;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class Software
  {
    public string Checksum { get; set; }

    public string SoftwareUrl { get; set; }

    public List<Lanromex.Jalrenor.Comms.Models.SupportingSoftwares> SupportingSoftware { get; set; }

    public string FileSignature { get; set; }

    public string Description { get; set; }

    public List<object> State { get; set; }

    public List<object> FunctionType { get; set; }

    public List<object> WrapperDoc { get; set; }

    public List<object> LanguageCodes { get; set; }

    public string DidValue { get; set; }

    public string Type { get; set; }

    public string PartNumber { get; set; }

    public long BinaryFileRomSize { get; set; }

    public long SoftwareSize { get; set; }

    public bool IsProgrammingProtected { get; set; }

    public string FileFormat { get; set; }

    public bool IsCurrent { get; set; }

    public long FlashSequence { get; set; }

    public bool IsVinSpecificDid { get; set; }

    /// <summary>
    /// Null gives null. The supporting software list must be non-null because it is enumerated
    /// without a check; an empty one yields an empty list.
    /// </summary>
    public static implicit operator Software(Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.Software software)
    {
      if (software == null)
        return null;
      // A fresh list here means later edits to the result's supporting software do not touch the
      // source's list, but edits to the four shared object lists do.
      List<Lanromex.Jalrenor.Comms.Models.SupportingSoftwares> supportingSoftwareList = new List<Lanromex.Jalrenor.Comms.Models.SupportingSoftwares>();
      // Each element goes through the SupportingSoftwares conversion, so a null element becomes a
      // null entry and order is kept.
      foreach (Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.SupportingSoftwares supportingSoftwares in software.SupportingSoftware)
        supportingSoftwareList.Add((Lanromex.Jalrenor.Comms.Models.SupportingSoftwares) supportingSoftwares);
      return new Software()
      {
        Checksum = software.Checksum,
        SoftwareUrl = software.SoftwareUrl,
        SupportingSoftware = supportingSoftwareList,
        FileSignature = software.FileSignature,
        Description = software.Description,
        State = software.State,
        FunctionType = software.FunctionType,
        WrapperDoc = software.WrapperDoc,
        LanguageCodes = software.LanguageCodes,
        DidValue = software.DidValue,
        Type = software.Type,
        PartNumber = software.PartNumber,
        BinaryFileRomSize = software.BinaryFileRomSize,
        SoftwareSize = software.SoftwareSize,
        IsProgrammingProtected = software.IsProgrammingProtected,
        FileFormat = software.FileFormat,
        IsCurrent = software.IsCurrent,
        FlashSequence = software.FlashSequence,
        IsVinSpecificDid = software.IsVinSpecificDid
      };
    }
  }
}
