/*
 * Thrown when no vehicle is found. The parameterless form supplies a fixed default message.
 */
using System;

namespace Lanromex.Jalrenor.Comms.Domain.Exceptions
{
    public class VehicleNotFoundException : Exception
    {
        public VehicleNotFoundException() : base("Vehicle not found")
        {
        }

        public VehicleNotFoundException(string message) : base(message)
        {
        }
    }
}
