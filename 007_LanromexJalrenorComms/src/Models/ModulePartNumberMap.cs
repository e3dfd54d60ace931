using System.Collections.Generic;

namespace Lanromex.Jalrenor.Comms.Models
{
    /// <summary>
    /// The part numbers each module may carry, per vehicle id (the rdsPartNumberMappings
    /// resource). A part number may use '*' as a wildcard.
    /// </summary>
    public class ModulePartNumberMap
    {
        public List<MappedVehicle> Vehicles { get; set; } = new List<MappedVehicle>();
    }

    public class MappedVehicle
    {
        public int Id { get; set; }
        public List<MappedModule> Modules { get; set; } = new List<MappedModule>();
    }

    public class MappedModule
    {
        /// <summary>
        /// The module acronym.
        /// </summary>
        public string Id { get; set; }
        public List<string> PartNumbers { get; set; } = new List<string>();
    }
}
