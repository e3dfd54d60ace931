/*
 * Converts a flash action, including its list of assemblies, from the data layer into the comms
 * model.
 */
using System.Collections.Generic;
using Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle;

#nullable disable
namespace Lanromex.Jalrenor.Comms.Models
{
  public class FlashActionType
  {
    public List<Lanromex.Jalrenor.Comms.Models.Assembly> Assembly { get; set; }

    public string TargetNode { get; set; }

    public string Parser { get; set; }

    /// <summary>
    /// Declared explicit, so callers must write the cast. Null gives null; a null assembly list
    /// stays null, otherwise each assembly goes through the Assembly conversion into a new list.
    /// </summary>
    public static explicit operator FlashActionType(Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle.FlashActionType flashActionType)
    {
      if (flashActionType == null)
        return null;
      return new FlashActionType()
      {
        Assembly = flashActionType?.Assembly != null ? new List<Lanromex.Jalrenor.Comms.Models.Assembly>(flashActionType.Assembly.ConvertAll<Lanromex.Jalrenor.Comms.Models.Assembly>(a => (Lanromex.Jalrenor.Comms.Models.Assembly) a)) : null,
        Parser = flashActionType.Parser,
        TargetNode = flashActionType.TargetNode
      };
    }
  }
}
