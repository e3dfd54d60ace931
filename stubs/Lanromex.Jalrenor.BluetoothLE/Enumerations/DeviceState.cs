// Stand-in for the maker's Bluetooth LE library: the device states 009 reads.
namespace Lanromex.Jalrenor.BluetoothLE.Enumerations
{
    public enum DeviceState
    {
        Disconnected,
        Connecting,
        Connected
    }
}
