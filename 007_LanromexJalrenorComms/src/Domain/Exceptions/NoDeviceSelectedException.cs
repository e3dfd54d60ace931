/*
 * Thrown when an operation needs an adapter but none is chosen. It offers the standard three
 * constructors.
 */
using System;

namespace Lanromex.Jalrenor.Comms.Domain.Exceptions
{
    public class NoDeviceSelectedException : Exception
    {
        public NoDeviceSelectedException()
        {
        }

        public NoDeviceSelectedException(string message) : base(message)
        {
        }

        public NoDeviceSelectedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
