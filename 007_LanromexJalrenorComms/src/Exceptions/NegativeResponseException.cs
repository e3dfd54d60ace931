using System;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;

namespace Lanromex.Jalrenor.Comms.Exceptions
{
    /// <summary>
    /// Thrown when a module answers a request with a negative response code.
    /// </summary>
    public class NegativeResponseException : Exception
    {
        public NegativeResponseCode NegativeResponseCode { get; }

        public NegativeResponseException(NegativeResponseCode negativeResponseCode) : base($"Negative response: {negativeResponseCode}")
        {
            NegativeResponseCode = negativeResponseCode;
        }
    }
}
