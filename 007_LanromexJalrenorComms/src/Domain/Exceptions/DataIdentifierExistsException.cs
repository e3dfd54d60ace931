/*
 * Exception with the three standard constructors: no arguments, a message, or a message with an
 * inner exception.
 */
using System;

namespace Lanromex.Jalrenor.Comms.Domain.Exceptions
{
    public class DataIdentifierExistsException : Exception
    {
        public DataIdentifierExistsException() : base() { }
        public DataIdentifierExistsException(string message) : base(message) { }
        public DataIdentifierExistsException(string message, Exception innerException) : base(message, innerException) { }
    }
}
