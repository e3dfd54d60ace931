// Stand-in for the maker's Bluetooth LE library: the dongle's GATT service, with its notify and write
// characteristics.
using System;
using System.Threading.Tasks;
using Lanromex.Jalrenor.BluetoothLE.Abstractions;

namespace Lanromex.Jalrenor.BluetoothLE.Simulation
{
    internal class SimulatedService : ServiceBase
    {
        public const string NotifyUuid = "6800D38B-5262-11E5-885D-FEFF819CDCE3";
        public const string WriteUuid = "6800D38B-5262-11E5-885D-FEFF819CDCE2";

        public SimulatedService(SimulatedDongle dongle)
        {
            Notifier = new SimulatedCharacteristic(this, null);
            Writer = new SimulatedCharacteristic(this, dongle);
        }

        public SimulatedCharacteristic Notifier { get; }

        public SimulatedCharacteristic Writer { get; }

        /// <summary>
        /// False once the connection that found this service has ended.
        /// </summary>
        public bool IsOpen { get; private set; } = true;

        public void Close() => IsOpen = false;

        public override Task<CharacteristicBase> GetCharacteristicAsync(string uuid)
        {
            CharacteristicBase found = null;
            if (string.Equals(uuid, NotifyUuid, StringComparison.OrdinalIgnoreCase))
                found = Notifier;
            else if (string.Equals(uuid, WriteUuid, StringComparison.OrdinalIgnoreCase))
                found = Writer;
            return Task.FromResult(found);
        }
    }
}
