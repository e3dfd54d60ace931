// Stand-in for the maker's Bluetooth LE library: one of the dongle's characteristics; the write one
// hands each write to the dongle, the notify one raises the dongle's notifications once monitored.
using System.Threading.Tasks;
using Lanromex.Jalrenor.BluetoothLE.Abstractions;

namespace Lanromex.Jalrenor.BluetoothLE.Simulation
{
    internal class SimulatedCharacteristic : CharacteristicBase
    {
        private readonly SimulatedService service;
        private readonly SimulatedDongle dongle;
        private bool monitoring;

        public SimulatedCharacteristic(SimulatedService service, SimulatedDongle dongle)
        {
            this.service = service;
            this.dongle = dongle;
        }

        public override Task StartMonitoringAsync()
        {
            monitoring = dongle == null;
            return Task.CompletedTask;
        }

        public override Task<bool> WriteAsync(byte[] data)
        {
            if (dongle == null || !service.IsOpen || data == null || data.Length == 0)
                return Task.FromResult(false);
            dongle.Receive(data);
            return Task.FromResult(true);
        }

        public void Notify(byte[] value)
        {
            if (monitoring && service.IsOpen)
                OnValueChanged(value);
        }
    }
}
