namespace Lanromex.Jalrenor.Comms.OpenXC.Enumerations
{
    /// <summary>
    /// The state of the connection.
    /// </summary>
    public enum ConnectionState
    {
        /// <summary>
        /// Disconnected is 0, so an unset state reads as disconnected.
        /// </summary>
        Disconnected,
        Connected
    }
}
