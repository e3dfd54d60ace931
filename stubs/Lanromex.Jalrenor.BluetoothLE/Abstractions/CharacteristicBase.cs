// Stand-in for the maker's Bluetooth LE library: the GATT characteristic members 009 calls.
using System;
using System.Threading.Tasks;
using Lanromex.Jalrenor.BluetoothLE.EventArgs;

namespace Lanromex.Jalrenor.BluetoothLE.Abstractions
{
    public abstract class CharacteristicBase
    {
        /// <summary>
        /// The last value notified; set before ValueChanged is raised.
        /// </summary>
        public byte[] Value { get; protected set; }

        /// <summary>
        /// Raised once per notification, one at a time and in the order the device sent them.
        /// </summary>
        public event EventHandler<CharactersticValueChangedEventArgs> ValueChanged;

        /// <summary>
        /// Subscribes to the characteristic's notifications.
        /// </summary>
        public abstract Task StartMonitoringAsync();

        /// <summary>
        /// Writes one value to the device; true when the device accepted it.
        /// </summary>
        public abstract Task<bool> WriteAsync(byte[] data);

        protected void OnValueChanged(byte[] value)
        {
            Value = value;
            ValueChanged?.Invoke(this, new CharactersticValueChangedEventArgs());
        }
    }
}
