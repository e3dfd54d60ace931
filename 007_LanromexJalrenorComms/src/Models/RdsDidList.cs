using System.Collections.Generic;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Comms.Models
{
    /// <summary>
    /// The RDS service's data identifiers (the rds_did_list resource): the master DID list's
    /// converters and signals, each signal also naming the vehicle ids it applies to.
    /// </summary>
    public class RdsDidList
    {
        public List<Converter> Converters { get; set; } = new List<Converter>();
        public List<RdsSignal> Signals { get; set; } = new List<RdsSignal>();
    }

    public class RdsSignal : Signal
    {
        public List<int> Vehicles { get; set; } = new List<int>();
    }

    /// <summary>
    /// The name of a module acronym on the vehicle ids listed (the rdsModuleAcronyms resource).
    /// </summary>
    public class RdsModuleAcronym
    {
        public string Acronym { get; set; }
        public string Name { get; set; }
        public List<int> Vehicles { get; set; } = new List<int>();
    }
}
