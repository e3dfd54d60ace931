/*
 * Thrown when the VIN cannot be read from the vehicle. It offers the standard three constructors.
 */
using System;

namespace Lanromex.Jalrenor.Comms.Domain.Exceptions
{
    public class UnableToReadVinException : Exception
    {
        public UnableToReadVinException()
        {
        }

        public UnableToReadVinException(string message) : base(message)
        {
        }

        public UnableToReadVinException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
