/*
 * Thrown when a request gets no reply. It offers the standard three constructors.
 */
using System;

namespace Lanromex.Jalrenor.Comms.Domain.Exceptions
{
    public class NoResponseException : Exception
    {
        public NoResponseException()
        {
        }

        public NoResponseException(string message) : base(message)
        {
        }

        public NoResponseException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
