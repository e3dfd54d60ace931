// Stand-in for the maker's Bluetooth LE library: raised once per device found by a scan.
using Lanromex.Jalrenor.BluetoothLE.Abstractions;

namespace Lanromex.Jalrenor.BluetoothLE.EventArgs
{
    public class DeviceDiscoveredEventArgs : System.EventArgs
    {
        public DeviceDiscoveredEventArgs(DeviceBase device)
        {
            Device = device;
        }

        public DeviceBase Device { get; }
    }
}
