/*
 * Converts a data-layer assembly record into the comms model of the same shape. Scalar values are
 * copied. Node and hardware entries go into new lists, each element run through its own
 * conversion. The four object lists are passed through as shared references.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;
using System.Collections.Generic;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class Assembly
  {
    public List<Lanromex.Jalrenor.Comms.Models.NodeInfo> NodeInfo { get; set; }

    public List<Lanromex.Jalrenor.Comms.Models.Hardware> Hardware { get; set; }

    public List<object> ServiceParts { get; set; }

    public List<object> PreInstallSoftware { get; set; }

    public List<object> PostInstallSoftware { get; set; }

    public List<object> CoordinatedAssemblies { get; set; }

    public string EcuAcronym { get; set; }

    public string AssemblyPartNumberDid { get; set; }

    public string CurrentAssy { get; set; }

    public string AvailableAssy { get; set; }

    public bool IsUniqueBootloader { get; set; }

    public string Description { get; set; }

    public bool IsPartDiscontinued { get; set; }

    /// <summary>
    /// Returns null for a null source, so a missing assembly stays missing rather than becoming an
    /// empty one.
    /// </summary>
    public static implicit operator Assembly(Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.Assembly assembly)
    {
      if (assembly == null)
        return null;
      Assembly result = new Assembly();
      // A null node list stays null, while a present one becomes a new list; for example three
      // source nodes give three converted nodes in the same order, each made by the NodeInfo
      // conversion.
      result.NodeInfo = assembly.NodeInfo != null ? new List<Lanromex.Jalrenor.Comms.Models.NodeInfo>(assembly.NodeInfo.ConvertAll<Lanromex.Jalrenor.Comms.Models.NodeInfo>(n => (Lanromex.Jalrenor.Comms.Models.NodeInfo) n)) : null;
      // Hardware follows the same rule as the node list.
      result.Hardware = assembly.Hardware != null ? new List<Lanromex.Jalrenor.Comms.Models.Hardware>(assembly.Hardware.ConvertAll<Lanromex.Jalrenor.Comms.Models.Hardware>(h => (Lanromex.Jalrenor.Comms.Models.Hardware) h)) : null;
      // These four lists are the source's own, kept as they are with no element conversion.
      result.ServiceParts = assembly.ServiceParts;
      result.PreInstallSoftware = assembly.PreInstallSoftware;
      result.PostInstallSoftware = assembly.PostInstallSoftware;
      result.CoordinatedAssemblies = assembly.CoordinatedAssemblies;
      result.EcuAcronym = assembly.EcuAcronym;
      result.AssemblyPartNumberDid = assembly.AssemblyPartNumberDid;
      result.CurrentAssy = assembly.CurrentAssy;
      result.AvailableAssy = assembly.AvailableAssy;
      result.IsUniqueBootloader = assembly.IsUniqueBootloader;
      result.Description = assembly.Description;
      result.IsPartDiscontinued = assembly.IsPartDiscontinued;
      return result;
    }
  }
}
