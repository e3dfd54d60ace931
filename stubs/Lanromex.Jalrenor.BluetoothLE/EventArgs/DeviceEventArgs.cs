// Stand-in for the maker's Bluetooth LE library: raised when a device's connection changes.
namespace Lanromex.Jalrenor.BluetoothLE.EventArgs
{
    public class DeviceEventArgs : System.EventArgs
    {
    }
}
