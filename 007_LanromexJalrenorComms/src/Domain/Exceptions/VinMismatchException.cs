using System;

namespace Lanromex.Jalrenor.Comms.Domain.Exceptions
{
    /// <summary>
    /// Thrown when a read VIN differs from the expected one. It offers the standard three
    /// constructors.
    /// </summary>
    public class VinMismatchException : Exception
    {
        public VinMismatchException()
        {
        }

        public VinMismatchException(string message) : base(message)
        {
        }

        public VinMismatchException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
