/*
 * Declares four parameterless synchronous reads, each returning a whole list: Dtc entries, failure
 * types, status byte mappings and status byte descriptions.
 */
using System.Collections.Generic;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
    public interface IDiagnosticTroubleCodeRepository
    {
        List<Dtc> GetAll();
        List<FailureType> GetAllFailureTypes();
        List<DtcSbMapping> GetStatusByteMappings();
        List<DtcSbDescription> GetAllStatusByteDescriptions();
    }
}
