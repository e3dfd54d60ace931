/*
 * Thrown when a module being added already exists. It offers the standard three constructors.
 */
using System;

namespace Lanromex.Jalrenor.Comms.Domain.Exceptions
{
    public class ModuleExistsException : Exception
    {
        public ModuleExistsException()
        {
        }

        public ModuleExistsException(string message) : base(message)
        {
        }

        public ModuleExistsException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
