/*
 * Thrown when an operation needs an adapter connection that is not up. It offers the standard
 * three constructors.
 */
using System;

namespace Lanromex.Jalrenor.Comms.Domain.Exceptions
{
    public class DeviceNotConnectedException : Exception
    {
        public DeviceNotConnectedException()
        {
        }

        public DeviceNotConnectedException(string message) : base(message)
        {
        }

        public DeviceNotConnectedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
