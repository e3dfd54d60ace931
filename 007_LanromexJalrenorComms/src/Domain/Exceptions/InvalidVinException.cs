/*
 * Thrown when a VIN fails validation. It offers the standard three exception constructors.
 */
using System;

namespace Lanromex.Jalrenor.Comms.Domain.Exceptions
{
    public class InvalidVinException : Exception
    {
        public InvalidVinException()
        {
        }

        public InvalidVinException(string message) : base(message)
        {
        }

        public InvalidVinException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
