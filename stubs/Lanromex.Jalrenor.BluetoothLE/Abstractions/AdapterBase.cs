// Stand-in for the maker's Bluetooth LE library: the adapter members 009 calls.
using System;
using System.Threading;
using System.Threading.Tasks;
using Lanromex.Jalrenor.BluetoothLE.Enumerations;
using Lanromex.Jalrenor.BluetoothLE.EventArgs;

namespace Lanromex.Jalrenor.BluetoothLE.Abstractions
{
    public abstract class AdapterBase
    {
        public abstract AdapterState State { get; }

        /// <summary>
        /// Raised once per scan for each device that passes the scan's predicate.
        /// </summary>
        public event EventHandler<DeviceDiscoveredEventArgs> DeviceDiscovered;

        /// <summary>
        /// Scans until the timeout has passed or the token is cancelled, then completes.
        /// </summary>
        /// <param name="serviceUuids">Service ids a device must advertise; null for any.</param>
        public abstract Task StartDiscoveringAsync(CancellationToken cancellationToken, string[] serviceUuids, Func<DeviceBase, bool> predicate, int timeoutInMilliseconds);

        public abstract Task StopDiscoveringAsync();

        protected void OnDeviceDiscovered(DeviceBase device)
        {
            DeviceDiscovered?.Invoke(this, new DeviceDiscoveredEventArgs(device));
        }
    }
}
