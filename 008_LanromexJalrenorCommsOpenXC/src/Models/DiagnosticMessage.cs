/*
 * Describes one diagnostic request or response. Timestamp defaults, at construction, to local time
 * in microseconds, because DateTime ticks are 100 ns and are divided by 10.
 */
using System;

namespace Lanromex.Jalrenor.Comms.OpenXC.Models
{
    public class DiagnosticMessage
    {
        public int Bus { get; set; }

        public byte[] Data { get; set; }

        public bool MultipleResponses { get; set; }

        public Guid RequestId;

        public long Timestamp { get; set; } = DateTime.Now.Ticks / 10L;

        public int Frequency { get; set; }

        public string Name { get; set; }

        public bool Success { get; set; }

        public int NegativeResponseCode { get; set; }
    }
}
