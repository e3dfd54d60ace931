namespace Lanromex.Jalrenor.Comms.OpenXC.Enumerations
{
    /// <summary>
    /// The type of connection between the OpenXC interface and the hardware.
    /// </summary>
    public enum ConnectionType
    {
        /// <summary>
        /// USB is 0, the value of an unset ConnectionType.
        /// </summary>
        USB,
        BluetoothLE
    }
}
