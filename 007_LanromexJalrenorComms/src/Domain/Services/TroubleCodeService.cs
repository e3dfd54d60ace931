using System.Collections.Generic;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Comms.Domain.Services
{
    /// <summary>
    /// The trouble-code base data, read through the current network's trouble-code repository,
    /// which caches each list. A list the repository cannot load reads as empty.
    /// </summary>
    public static class TroubleCodeService
    {
        public static List<Dtc> TroubleCodeList => Repository.GetAll() ?? new List<Dtc>();

        public static List<FailureType> FailureTypeList => Repository.GetAllFailureTypes() ?? new List<FailureType>();

        public static List<DtcSbMapping> StatusByteMappingsList => Repository.GetStatusByteMappings() ?? new List<DtcSbMapping>();

        public static List<DtcSbDescription> StatusByteDescriptionList => Repository.GetAllStatusByteDescriptions() ?? new List<DtcSbDescription>();

        private static IDiagnosticTroubleCodeRepository Repository => VirtualNetwork.Instance.TroubleCodeRepository;
    }
}
