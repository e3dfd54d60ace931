/*
 * Abstract base for responders that take raw byte responses through TryAdd and raise
 * PropertyChanged to tell listeners about changes.
 */
using System;
using System.ComponentModel;

namespace Lanromex.Jalrenor.Comms.OpenXC.Factories
{
    public abstract class ResponderBase : INotifyPropertyChanged
    {
        public abstract bool TryAdd(byte[] response, Action<string> LogMessages = null);

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged()
        {
            // Always reports the property name "Buffer"; when nobody has subscribed, the
            // null-conditional skips raising the event.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Buffer)));
        }
    }
}
