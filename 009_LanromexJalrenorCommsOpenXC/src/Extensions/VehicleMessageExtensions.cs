/*
 * Converts a domain VehicleMessage back to an OpenXC DiagnosticMessage, turning the response code
 * enum into its integer value; the timestamp is not copied.
 */
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Comms.OpenXC.Models;

namespace Lanromex.Jalrenor.Comms.OpenXC.Extensions
{
    public static class VehicleMessageExtensions
    {
        public static DiagnosticMessage ToDiagnosticMessage(this VehicleMessage source)
        {
            return new DiagnosticMessage
            {
                Bus = source.Bus,
                Data = source.Data,
                Frequency = source.Frequency,
                NegativeResponseCode = (int)source.NegativeResponseCode
            };
        }
    }
}
