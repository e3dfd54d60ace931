/*
 * Notification payload pairing a progress stage with display text.
 */
using System;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;

namespace Lanromex.Jalrenor.Comms.Domain.Events
{
    public class NotifierEventArgs : EventArgs
    {
        public NotificationType Type { get; set; }
        public string Text { get; set; }
    }
}
