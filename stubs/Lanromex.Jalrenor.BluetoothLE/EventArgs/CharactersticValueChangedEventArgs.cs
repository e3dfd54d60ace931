// Stand-in for the maker's Bluetooth LE library: raised after a characteristic's Value has been set
// by a notification (callers read the characteristic's Value).
namespace Lanromex.Jalrenor.BluetoothLE.EventArgs
{
    public class CharactersticValueChangedEventArgs : System.EventArgs
    {
    }
}
