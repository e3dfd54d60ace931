/*
 * Converts a data-layer node record into the comms model. Its three lists are rebuilt element by
 * element through the Software, ModifiedConfig and NetworkInterface conversions. Its single nested
 * objects are cast to their comms types, and its flags and strings are copied. The Software
 * conversion in turn converts supporting software, so one call maps the whole node tree.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;
using System.Collections.Generic;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class NodeInfo
  {
    public List<Lanromex.Jalrenor.Comms.Models.Software> Software { get; set; }

    public List<Lanromex.Jalrenor.Comms.Models.ModifiedConfig> ModifiedConfig { get; set; }

    public Lanromex.Jalrenor.Comms.Models.SpecCategory SpecCategory { get; set; }

    /// <summary>
    /// Holds a plain NetworkInterface rather than the DiagnosticNetworkInterface model.
    /// </summary>
    public Lanromex.Jalrenor.Comms.Models.NetworkInterface DiagnosticNetworkInterface { get; set; }

    public List<Lanromex.Jalrenor.Comms.Models.NetworkInterface> ProgrammingNetworkInterface { get; set; }

    public Lanromex.Jalrenor.Comms.Models.CentralConfigurationInfo CentralConfigurationInfo { get; set; }

    public Lanromex.Jalrenor.Comms.Models.TesterAccessInterface TesterAccessInterface { get; set; }

    public bool RplcmntModuleIsInop { get; set; }

    public bool ProgInSvc { get; set; }

    public string NodeAddress { get; set; }

    public string CpuType { get; set; }

    /// <summary>
    /// Null gives null. The three source lists must be non-null, since each is enumerated without a
    /// check; an empty list gives an empty list.
    /// </summary>
    public static implicit operator NodeInfo(Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.NodeInfo nodeInfo)
    {
      if (nodeInfo == null)
        return null;
      // Fresh lists are filled below, so the result shares no list with the source; for example a
      // node with two software entries ends with a new two-item list in the same order.
      List<Lanromex.Jalrenor.Comms.Models.Software> softwareList = new List<Lanromex.Jalrenor.Comms.Models.Software>();
      List<Lanromex.Jalrenor.Comms.Models.ModifiedConfig> modifiedConfigList = new List<Lanromex.Jalrenor.Comms.Models.ModifiedConfig>();
      List<Lanromex.Jalrenor.Comms.Models.NetworkInterface> programmingNetworkInterfaceList = new List<Lanromex.Jalrenor.Comms.Models.NetworkInterface>();
      foreach (Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.Software software in nodeInfo.Software)
        softwareList.Add((Lanromex.Jalrenor.Comms.Models.Software) software);
      foreach (Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.ModifiedConfig modifiedConfig in nodeInfo.ModifiedConfig)
        modifiedConfigList.Add((Lanromex.Jalrenor.Comms.Models.ModifiedConfig) modifiedConfig);
      foreach (Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.NetworkInterface networkInterface in nodeInfo.ProgrammingNetworkInterface)
        programmingNetworkInterfaceList.Add((Lanromex.Jalrenor.Comms.Models.NetworkInterface) networkInterface);
      return new NodeInfo()
      {
        Software = softwareList,
        ModifiedConfig = modifiedConfigList,
        SpecCategory = (Lanromex.Jalrenor.Comms.Models.SpecCategory) nodeInfo.SpecCategory,
        DiagnosticNetworkInterface = (Lanromex.Jalrenor.Comms.Models.NetworkInterface) nodeInfo.DiagnosticNetworkInterface,
        ProgrammingNetworkInterface = programmingNetworkInterfaceList,
        CentralConfigurationInfo = (Lanromex.Jalrenor.Comms.Models.CentralConfigurationInfo) nodeInfo.CentralConfigurationInfo,
        TesterAccessInterface = (Lanromex.Jalrenor.Comms.Models.TesterAccessInterface) nodeInfo.TesterAccessInterface,
        RplcmntModuleIsInop = nodeInfo.RplcmntModuleIsInop,
        ProgInSvc = nodeInfo.ProgInSvc,
        NodeAddress = nodeInfo.NodeAddress,
        CpuType = nodeInfo.CpuType
      };
    }
  }
}
