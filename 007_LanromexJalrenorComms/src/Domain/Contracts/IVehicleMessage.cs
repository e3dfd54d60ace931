/*
 * A timestamped message addressed by bus and address. It exposes mode, PID, raw payload and an
 * optional negative response code.
 */
using Lanromex.Jalrenor.Comms.Domain.Enumerations;

namespace Lanromex.Jalrenor.Comms.Domain.Contracts
{
    public interface IVehicleMessage
    {
        long TimeStamp { get; set; }

        int Bus { get; set; }
        int Address { get; set; }

        int Mode { get; }

        int Pid { get; }

        byte[] Payload { get; }
        string PayloadAsString { get; }

        /// <summary>
        /// Success (0) when the exchange was positive, otherwise the code the module reported.
        /// </summary>
        NegativeResponseCode NegativeResponseCode { get; set; }
    }
}
