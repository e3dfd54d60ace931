// Stand-in for the maker's Bluetooth LE library: the simulated dongle as a Bluetooth LE device.
using System;
using System.Threading.Tasks;
using Lanromex.Jalrenor.BluetoothLE.Abstractions;
using Lanromex.Jalrenor.BluetoothLE.Enumerations;

namespace Lanromex.Jalrenor.BluetoothLE.Simulation
{
    internal class SimulatedDevice : DeviceBase
    {
        public const string ServiceUuid = "6800D38B-423D-4BDB-BA05-C9276D8453E1";

        private SimulatedService service;
        private DeviceState state;

        public SimulatedDevice(VehicleData vehicle)
        {
            Dongle = new SimulatedDongle(vehicle, Deliver);
        }

        public SimulatedDongle Dongle { get; }

        public override string Name => Dongle.Name;

        public override DeviceState State => state;

        /// <summary>
        /// Each connection discovers its services anew, so it gets fresh service and characteristic objects.
        /// </summary>
        public override Task<bool> ConnectAsync()
        {
            // Connecting here always succeeds at once, and nothing in this stub raises
            // OnConnectionLost, though DeviceBase lets ConnectAsync report false.
            if (state != DeviceState.Connected)
            {
                service = new SimulatedService(Dongle);
                state = DeviceState.Connected;
                OnConnectionStateChanged();
            }
            return Task.FromResult(true);
        }

        public override Task DisconnectAsync()
        {
            if (state == DeviceState.Connected)
            {
                service.Close();
                service = null;
                Dongle.Reset();
                state = DeviceState.Disconnected;
                OnConnectionStateChanged();
            }
            return Task.CompletedTask;
        }

        public override Task<ServiceBase> GetServiceAsync(string uuid)
        {
            var found = state == DeviceState.Connected && string.Equals(uuid, ServiceUuid, StringComparison.OrdinalIgnoreCase);
            return Task.FromResult<ServiceBase>(found ? service : null);
        }

        private void Deliver(byte[] chunk)
        {
            service?.Notifier.Notify(chunk);
        }
    }
}
