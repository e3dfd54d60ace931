/*
 * Carries the connection status and strength at the moment a change is announced. Both values are
 * settable after construction.
 */
using System;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;

namespace Lanromex.Jalrenor.Comms.Domain.Events
{
    public class ConnectionStateEventArgs : EventArgs
    {
        public ConnectionStateEventArgs(ConnectionStatus state, ConnectionStrength strength)
        {
            State = state;
            Strength = strength;
        }

        public ConnectionStatus State { get; set; }
        public ConnectionStrength Strength { get; set; }
    }
}
