// Stand-in for the maker's Bluetooth LE library: the adapter states 009 reads.
namespace Lanromex.Jalrenor.BluetoothLE.Enumerations
{
    public enum AdapterState
    {
        Unknown,
        PoweredOff,
        PoweredOn
    }
}
