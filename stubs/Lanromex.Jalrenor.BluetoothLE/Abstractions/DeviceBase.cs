// Stand-in for the maker's Bluetooth LE library: the device members 009 calls.
using System;
using System.Threading.Tasks;
using Lanromex.Jalrenor.BluetoothLE.Enumerations;
using Lanromex.Jalrenor.BluetoothLE.EventArgs;

namespace Lanromex.Jalrenor.BluetoothLE.Abstractions
{
    public abstract class DeviceBase
    {
        /// <summary>
        /// The advertised name.
        /// </summary>
        public abstract string Name { get; }

        public abstract DeviceState State { get; }

        public event EventHandler<DeviceEventArgs> DeviceConnectionLost;

        public event EventHandler<DeviceEventArgs> DeviceConnectionStateChanged;

        /// <summary>
        /// Connects and discovers the device's services; true when connected.
        /// </summary>
        public abstract Task<bool> ConnectAsync();

        public abstract Task DisconnectAsync();

        /// <summary>
        /// The service with this id, or null when the device is not connected or has no such service.
        /// </summary>
        public abstract Task<ServiceBase> GetServiceAsync(string uuid);

        protected void OnConnectionStateChanged()
        {
            DeviceConnectionStateChanged?.Invoke(this, new DeviceEventArgs());
        }

        protected void OnConnectionLost()
        {
            DeviceConnectionLost?.Invoke(this, new DeviceEventArgs());
        }
    }
}
