/*
 * Maps the Bluetooth layer's DeviceState onto this library's two-valued ConnectionState, so only
 * Connected stays connected.
 */
using Lanromex.Jalrenor.BluetoothLE.Enumerations;
using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;

namespace Lanromex.Jalrenor.Comms.OpenXC.Extensions
{
    public static class ConnectionStateExtension
    {
        /// <summary>
        /// Connecting is reported as Disconnected here, as in OpenXCDevice.ConnectionState.
        /// </summary>
        public static ConnectionState ToConnectionState(this DeviceState state)
        {
            switch (state)
            {
                case DeviceState.Connected:
                    return ConnectionState.Connected;
                case DeviceState.Connecting:
                    return ConnectionState.Disconnected;
                case DeviceState.Disconnected:
                    return ConnectionState.Disconnected;
                // Any other state value also maps to Disconnected, so the method never fails on an
                // unexpected state.
                default:
                    return ConnectionState.Disconnected;
            }
        }
    }
}
