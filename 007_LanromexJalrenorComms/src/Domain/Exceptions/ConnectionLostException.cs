/*
 * Exception that carries a message and defaults to "Connection lost" when none is given.
 */
using System;

namespace Lanromex.Jalrenor.Comms.Domain.Exceptions
{
    public class ConnectionLostException : Exception
    {
        public ConnectionLostException() : base ("Connection lost")
        {}

        public ConnectionLostException(string message) : base (message)
        {}
    }
}
