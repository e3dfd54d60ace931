/*
 * Finds nearby OpenXC vehicle interfaces over Bluetooth LE and returns them as
 * VehicleCommunicationInterfaceBase items. GetAvailableDevices waits for the shared adapter to
 * leave the Unknown state and refuses to scan unless it is powered on. It then hands
 * ScanForDevices a name filter and AddDevice as the discovery handler. Each device the adapter
 * reports goes through AddDevice into deviceList, which is replaced at the start of every call and
 * returned at the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Lanromex.Jalrenor.BluetoothLE;
using Lanromex.Jalrenor.BluetoothLE.Abstractions;
using Lanromex.Jalrenor.BluetoothLE.Enumerations;
using Lanromex.Jalrenor.BluetoothLE.EventArgs;
using Lanromex.Jalrenor.Comms.Domain.Abstractions;
using Lanromex.Jalrenor.Comms.Domain.Contracts;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Lanromex.Jalrenor.Comms.Enumerations;
using Lanromex.Jalrenor.Comms.OpenXC.BluetoothLE;
using Lanromex.Jalrenor.Comms.OpenXC.Exceptions;

namespace Lanromex.Jalrenor.Comms.OpenXC.Ble
{
    public class OpenXCLocator : IVehicleCommunicationDeviceLocator
    {
        public DeviceType DeviceType => DeviceType.VCMLite;

        public Adapter adapter;
        /// <summary>
        /// Filled by AddDevice during a scan; a new list is made on each GetAvailableDevices call,
        /// so results of earlier calls are not mixed in.
        /// </summary>
        private List<OpenXCInterface> deviceList;
        public OpenXCLocator()
        {
            if (adapter is null)
            {
                this.adapter = Adapter.Instance;

                // Any exception from reading the state here is ignored, so construction does not
                // fail on it.
                try
                {
                    _ = this.adapter.State;
                }
                catch (Exception)
                {

                }
            }
        }
        /// <summary>
        /// The same timeout is spent twice, once waiting for a known adapter state and once
        /// scanning, so a call can take up to about twice timeoutInMilliSeconds.
        /// </summary>
        public async Task<IEnumerable<VehicleCommunicationInterfaceBase>> GetAvailableDevices(int timeoutInMilliSeconds)
        {

            // Waits at most the scan's timeout for the adapter to report a known state; an adapter
            // still in Unknown then counts as not enabled.
            Stopwatch stopWatch = Stopwatch.StartNew();
            while (this.adapter.State == AdapterState.Unknown && stopWatch.ElapsedMilliseconds < timeoutInMilliSeconds)
            {
                await Task.Delay(10);
            }
            if (this.adapter.State != AdapterState.PoweredOn)
            {
                throw new BluetoothNotEnabledException();
            }
            this.deviceList = new List<OpenXCInterface>();
            // Names must start with one of the two prefixes defined on OpenXCDevice.
            await ScanForDevices(AddDevice,
                                       (d) => !string.IsNullOrEmpty(d.Name)
                                           && (d.Name.StartsWith(OpenXCDevice.C5_VI_NAME_PREFIX) || d.Name.StartsWith(OpenXCDevice.VCM_LITE_VI_NAME_PREFIX)),
                                       timeoutInMilliSeconds);
            return deviceList;
        }
        private async Task ScanForDevices(EventHandler<DeviceDiscoveredEventArgs> eventHandler,
                                            Func<DeviceBase, bool> predicate,
                                            int timeoutInMilliSeconds)
        {
            // If the adapter is not powered on, nothing is scanned. Any exception during discovery
            // is swallowed, so the caller gets whatever was found before it.
            try
            {

                if (this.adapter.State == AdapterState.PoweredOn)
                {
                    // The handler is removed after the scan, and by the catch if discovery throws.
                    this.adapter.DeviceDiscovered += eventHandler;
                    await adapter.StartDiscoveringAsync(
                    new System.Threading.CancellationToken(), null, predicate, timeoutInMilliSeconds);
                    await adapter.StopDiscoveringAsync();
                    this.adapter.DeviceDiscovered -= eventHandler;
                }
            }
            catch (Exception)
            {
                this.adapter.DeviceDiscovered -= eventHandler;
            }
        }

        /// <summary>
        /// Each discovered device is wrapped as it arrives; no check for repeats is made here.
        /// </summary>
        private void AddDevice(Object sender, DeviceDiscoveredEventArgs a)
        {
            this.deviceList.Add(new OpenXCInterface(a.Device));
        }

    }
}
