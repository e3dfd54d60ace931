using System;

namespace Lanromex.Jalrenor.Comms.OpenXC.Exceptions
{
    /// <summary>
    /// Exception is thrown if Bluetooth is not enabled!
    /// </summary>
    public class BluetoothNotEnabledException : Exception
    {
        /// <summary>
        /// Raised by the locator when the adapter has settled in any state other than powered on.
        /// </summary>
        public BluetoothNotEnabledException() : base("Bluetooth is not enabled!") { }
    }
}
