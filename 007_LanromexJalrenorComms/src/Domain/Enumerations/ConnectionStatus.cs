/*
 * Whether the adapter link is currently up.
 */
namespace Lanromex.Jalrenor.Comms.Domain.Enumerations
{
    public enum ConnectionStatus
    {
        Disconnected,
        Connected
    }
}
