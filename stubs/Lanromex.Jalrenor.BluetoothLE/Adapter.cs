// Stand-in for the maker's Bluetooth LE library: the phone's Bluetooth adapter. It is powered on and
// finds one simulated dongle, plugged into the vehicle that DIAGNOW_VIN names (default: the first) in
// the file DIAGNOW_VEHICLES names (default: data/vehicles.json beside this assembly); it finds none
// when no vehicle has that VIN.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lanromex.Jalrenor.BluetoothLE.Abstractions;
using Lanromex.Jalrenor.BluetoothLE.Enumerations;
using Lanromex.Jalrenor.BluetoothLE.Simulation;

namespace Lanromex.Jalrenor.BluetoothLE
{
    public class Adapter : AdapterBase
    {
        private SimulatedDevice device;
        private string deviceSource;
        private CancellationTokenSource scan;

        public static Adapter Instance { get; } = new Adapter();

        public override AdapterState State => AdapterState.PoweredOn;

        public override async Task StartDiscoveringAsync(CancellationToken cancellationToken, string[] serviceUuids, Func<DeviceBase, bool> predicate, int timeoutInMilliseconds)
        {
            var current = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            scan = current;
            try
            {
                await Task.Yield();
                var found = FindDevice();
                if (found != null
                    && (serviceUuids == null || serviceUuids.Contains(SimulatedDevice.ServiceUuid, StringComparer.OrdinalIgnoreCase))
                    && (predicate == null || predicate(found)))
                {
                    OnDeviceDiscovered(found);
                }
                await Task.Delay(timeoutInMilliseconds, current.Token);
            }
            catch (OperationCanceledException)
            {
            }
        }

        public override Task StopDiscoveringAsync()
        {
            scan?.Cancel();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The dongle stays the same while the vehicle does, so the vehicle keeps its state (cleared
        /// codes, sessions) from one scan to the next.
        /// </summary>
        private SimulatedDevice FindDevice()
        {
            var path = Environment.GetEnvironmentVariable("DIAGNOW_VEHICLES") ?? Path.Combine(AppContext.BaseDirectory, "data", "vehicles.json");
            var vin = Environment.GetEnvironmentVariable("DIAGNOW_VIN");
            var source = path + "|" + vin;
            if (source != deviceSource)
            {
                var vehicles = File.Exists(path) ? VehicleFile.Load(path) : null;
                var vehicle = string.IsNullOrEmpty(vin) ? vehicles?.FirstOrDefault() : vehicles?.FirstOrDefault(v => v.Vin == vin);
                device = vehicle == null ? null : new SimulatedDevice(vehicle);
                deviceSource = source;
            }
            return device;
        }
    }
}
