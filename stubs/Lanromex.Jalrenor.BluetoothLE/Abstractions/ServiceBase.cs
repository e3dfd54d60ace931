// Stand-in for the maker's Bluetooth LE library: the GATT service member 009 calls.
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.BluetoothLE.Abstractions
{
    public abstract class ServiceBase
    {
        /// <summary>
        /// The characteristic with this id, or null when the service has none.
        /// </summary>
        public abstract Task<CharacteristicBase> GetCharacteristicAsync(string uuid);
    }
}
