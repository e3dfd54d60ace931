/*
 * Backs the dongle list page. ScanAsync fills Devices with the dongles the locator finds, leaving
 * out the one already connected. ConnectAsync connects a picked dongle and makes it the session's
 * device. Both set IsLoading and Status while they run. At the end both raise a change for
 * ConnectedDevice, because that property is computed from the locator and sends no notification of
 * its own.
 */
using System.Collections.ObjectModel;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.Jalrenor.Comms.Domain.Abstractions;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using MetroLog;

namespace Lanromex.DiagNow.Maui.ViewModels
{
    /// <summary>
    /// VCM Lite: the dongles found nearby, the one connected, and connecting one.
    /// </summary>
    public class DeviceManagerPageViewModel : BaseViewModel
    {
        private static readonly ILogger Log = LoggerFactory.GetLogger(nameof(DeviceManagerPageViewModel));
        private string _status;

        public ObservableCollection<VehicleCommunicationInterfaceBase> Devices { get; } = new();

        /// <summary>
        /// Null unless the locator holds a device whose state is Connected, so a device that has
        /// dropped no longer counts.
        /// </summary>
        public VehicleCommunicationInterfaceBase ConnectedDevice => VirtualNetworkLocator.Device?.State == ConnectionStatus.Connected ? VirtualNetworkLocator.Device : null;

        /// <summary>
        /// What the page says under the list: scanning, nothing found, a failed connection.
        /// </summary>
        public string Status
        {
            get => _status;
            private set => SetProperty(ref _status, value);
        }

        /// <summary>
        /// Lists the dongles nearby.
        /// </summary>
        public async Task ScanAsync()
        {
            SetStatus(true);
            Status = "Searching for VCMs...";
            Devices.Clear();
            try
            {
                // Without a locator the scan finds nothing and ends with the not-found status.
                var found = VirtualNetworkLocator.DeviceLocator == null ? Enumerable.Empty<VehicleCommunicationInterfaceBase>()
                    : await VirtualNetworkLocator.DeviceLocator.GetAvailableDevices(3000);
                // Filters by name so the connected dongle, shown apart, is not listed twice. With
                // none connected, every device that has a name is kept.
                foreach (var device in found.Where(d => d.Name != ConnectedDevice?.Name))
                    Devices.Add(device);
                // Null clears the searching text once something is listed or a dongle is already
                // connected.
                Status = Devices.Count == 0 && ConnectedDevice == null ? "No VCM found. Check that it is plugged in and Bluetooth is on." : null;
            }
            catch (Exception ex)
            {
                Log.Error("Searching for VCMs failed", ex);
                Status = ex.Message;
            }
            finally
            {
                SetStatus(false);
                OnPropertyChanged(nameof(ConnectedDevice));
            }
        }

        /// <summary>
        /// Connects the dongle and makes it the session's; its info for the device page, or null
        /// when it does not connect.
        /// </summary>
        public async Task<DeviceViewModel> ConnectAsync(VehicleCommunicationInterfaceBase device)
        {
            SetStatus(true);
            try
            {
                // An already connected dongle skips Connect and only has its firmware read.
                if (device != ConnectedDevice)
                {
                    if (await device.Connect() != ConnectionStatus.Connected)
                    {
                        Status = $"Could not connect to {device.Name}.";
                        return null;
                    }
                    // Stored on the locator only after Connect reports Connected, so a failed
                    // attempt leaves the previous device in place.
                    VirtualNetworkLocator.Device = device;
                    App.IsConnected = true;
                    Log.Info($"Connected VCM {device.Name}");
                }
                return new DeviceViewModel(device.Name, await device.GetFirmwareVersionAsync());
            }
            catch (Exception ex)
            {
                Log.Error($"Connecting {device.Name} failed", ex);
                Status = ex.Message;
                return null;
            }
            finally
            {
                SetStatus(false);
                OnPropertyChanged(nameof(ConnectedDevice));
            }
        }
    }
}
