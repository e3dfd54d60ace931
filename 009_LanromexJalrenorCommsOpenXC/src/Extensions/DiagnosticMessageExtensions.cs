/*
 * Converts an OpenXC DiagnosticMessage to the domain VehicleMessage, copying bus, data, frequency
 * and timestamp field by field.
 */
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Comms.OpenXC.Models;

namespace Lanromex.Jalrenor.Comms.OpenXC.Extensions
{
    public static class DiagnosticMessageExtensions
    {
        private static readonly int[] obdModes = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A };

        public static VehicleMessage ToVehicleMessage(this DiagnosticMessage source)
        {
            // The integer response code is cast straight to the NegativeResponseCode enum, so a
            // number with no named member keeps its raw value.
            return new VehicleMessage
            {
                Bus = source.Bus,
                Data = source.Data,
                Frequency = source.Frequency,
                TimeStamp = source.Timestamp,
                NegativeResponseCode = (NegativeResponseCode)source.NegativeResponseCode,
            };
        }
    }
}
