/*
 * Wraps one Bluetooth LE device as an OpenXC interface that can be connected, written to and read
 * from. ConnectAsync connects the device and looks up the OpenXC service and its notify and write
 * characteristics by their ids. It then builds a Writer on the write characteristic and subscribes
 * to notifications on the other. Incoming values go to ResponseBuilder, and Write sends commands
 * through the Writer, so ConnectAsync must have succeeded before Write is called. The adapter is
 * static and is taken from Adapter.Instance by the first instance built.
 */
using System;
using System.Threading.Tasks;
using Lanromex.Jalrenor.BluetoothLE;
using Lanromex.Jalrenor.BluetoothLE.Abstractions;
using Lanromex.Jalrenor.BluetoothLE.Enumerations;
using Lanromex.Jalrenor.BluetoothLE.EventArgs;
using Lanromex.Jalrenor.Comms.OpenXC.Enumerations;
using Lanromex.Jalrenor.Comms.OpenXC.Contracts;
using Lanromex.Jalrenor.Comms.OpenXC.Factories;
using Lanromex.Jalrenor.Comms.OpenXC.Extensions;

namespace Lanromex.Jalrenor.Comms.OpenXC.BluetoothLE
{
    public class OpenXCDevice : Contracts.DeviceBase
    {
        /// <summary>
        /// Chunk size Writer uses for string commands; byte commands use MAX_TRANSFER_SIZE_BLE50
        /// instead.
        /// </summary>
        public const int C5_MAX_TRANSFER_SIZE = 20;
        public const int MAX_TRANSFER_SIZE_BLE50 = 128;
        /// <summary>
        /// OpenXCLocator keeps only devices whose names start with one of these two prefixes.
        /// </summary>
        public const string C5_VI_NAME_PREFIX = "OPENXC";
        public const string VCM_LITE_VI_NAME_PREFIX = "VCM-Lite";
        public const string C5_OPENXC_BLE_SERVICE_UUID = "6800D38B-423D-4BDB-BA05-C9276D8453E1";
        public const string C5_OPENXC_BLE_CHARACTERISTIC_NOTIFY_UUID = "6800D38B-5262-11E5-885D-FEFF819CDCE3";
        public const string C5_OPENXC_BLE_CHARACTERISTIC_WRITE_UUID = "6800D38B-5262-11E5-885D-FEFF819CDCE2";
        private static AdapterBase adapter;

        private ServiceBase service;
        private CharacteristicBase notifier;
        /// <summary>
        /// Null until the first successful connect and not cleared by DisconnectAsync, so after
        /// that ConnectionState follows Device.State alone.
        /// </summary>
        private Writer writer;

        public Lanromex.Jalrenor.BluetoothLE.Abstractions.DeviceBase Device { get; private set; }
        /// <summary>
        /// Connected only once the device is connected and its writer is there, so IsOpen is not
        /// true while the device is still connecting.
        /// </summary>
        public override ConnectionState ConnectionState
        {
            get
            {
                if (Device.State == DeviceState.Connected && writer != null)
                    return ConnectionState.Connected;
                else
                    return ConnectionState.Disconnected;
            }
        }

        public override bool IsOpen => ConnectionState == ConnectionState.Connected;

        public OpenXCDevice(Lanromex.Jalrenor.BluetoothLE.Abstractions.DeviceBase device) : base(device.Name)
        {
            this.Device = device;
            // Only the first instance sets the shared adapter; an exception from the state read is
            // ignored.
            if (adapter is null)
            {
                adapter = Adapter.Instance;
                try
                {
                    _ = adapter.State;
                }
                catch (Exception)
                {

                }
            }
        }

        public override async Task<ConnectionState> ConnectAsync()
        {

            //get the adapter so we can use it to search
            if (adapter.State == AdapterState.PoweredOn)
            {
                // If connecting fails, or the adapter was not powered on, the method falls through
                // to Disconnected and nothing is looked up.
                if (await Device.ConnectAsync()) //connect the device to the adapter
                {
                    //get the service from the device
                    service = await Device.GetServiceAsync(C5_OPENXC_BLE_SERVICE_UUID);
                    notifier = await service.GetCharacteristicAsync(C5_OPENXC_BLE_CHARACTERISTIC_NOTIFY_UUID);
                    var writeCharacteristic = await service.GetCharacteristicAsync(C5_OPENXC_BLE_CHARACTERISTIC_WRITE_UUID);
                    this.writer = new Writer(writeCharacteristic);
                    // The handler is attached before monitoring starts so no notification is
                    // missed, and once, even when the characteristic is the one of a former connection.
                    notifier.ValueChanged -= Notifier_ValueUpdated;
                    notifier.ValueChanged += Notifier_ValueUpdated;
                    await notifier.StartMonitoringAsync();
                    // Reports the device's own state mapped through ToConnectionState; the writer
                    // is already set by this point.
                    return Device.State.ToConnectionState();
                }
            }

            return ConnectionState.Disconnected;
        }

        public override async Task<ConnectionState> DisconnectAsync()
        {
            try
            {
                // Errors from disconnecting are ignored. The returned state is read afresh, so it
                // still shows Connected if the device stayed up.
                await Device.DisconnectAsync();
            }
            catch
            { }
            return ConnectionState;
        }
        public override async Task<bool> Write<T>(T command)
        {
            return await writer.Write(command);
        }

        private void Notifier_ValueUpdated(object sender, CharactersticValueChangedEventArgs e)
        {
            if (notifier != null)
            {
                // Passes the characteristic's current Value rather than anything taken from the
                // event args.
                ResponseBuilder.AddResponse(notifier.Value);
            }
        }

    }
}
