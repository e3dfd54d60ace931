/*
 * Signature for connection state change notifications.
 */
namespace Lanromex.Jalrenor.Comms.Domain.Events
{
    public delegate void ConnectionStateChangedEventHandler(object sender, ConnectionStateEventArgs args);
}
